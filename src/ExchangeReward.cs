/*
 * Drives the redemption code panel. The reward button is enabled only while the input holds
 * non-blank text, and claiming sends the trimmed code as a billing card of CARD_TYPE, clearing the
 * input first.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class ExchangeReward : ActivityPanel {
	public CButton rewardBtn;
	public UIInput input;
	
	const int CARD_TYPE = 0;
	
	void Start()
	{
		Scheduler.Call(delegate{
			// The link button is hidden when WebUrlM.platform2 equals one specific platform value.
			// In a web player the link opens through a JavaScript window.open call, and elsewhere
			// through Application.OpenURL.
			rewardBtn.gameObject.SetActive(WebUrlM.platform2 != "kongregate");
			rewardBtn.ClickHandler += delegate(GameObject sender){
				if(Application.isWebPlayer)
				Application.ExternalEval(string.Format("window.open('{0}')", "https://www.facebook.com/examplegameofficial"));
				else
				Application.OpenURL("https://www.facebook.com/examplegameofficial");
			};

			InitImage();
			InitReward();
		});
	}
	
	void Update()
	{
		Scheduler.Call(delegate{
			//if input.text == null   then    active(false)
			if (string.IsNullOrEmpty(input.text.Trim()))
			{
				EnableRewardBtn(false);
			}
			else
			{
				EnableRewardBtn(true);
			}
		});
	}
	
	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_EXCHANGE_CODE_REWARD");
	}

	protected override void GetReward ()
	{
		string cdk = input.text.Trim();
		if (string.IsNullOrEmpty(cdk)) MessageM.ShowMessage(L.ExchangeReward_1);
		// The code is copied into cdk before the field is cleared, so the request still carries
		// it.
		input.text = string.Empty;

		Operation.CmdInputBillingCard.Go(cdk, CARD_TYPE);

		NewBie.RecordNewbieOp("GetActivityReward", "ExchangeReward");
	}

	public override void Init ()
	{
		menuHint.gameObject.SetActive(false);    //初始不显示
	}
}
