/*
 * Lets the player type a card code and redeem it for rewards. Start wires a button that opens an
 * external page, hidden for one platform2 value, and builds the reward list. Update keeps the
 * claim button enabled only while the trimmed input is not empty, and GetReward sends the code
 * with card type 1.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class MediaCardReward : ActivityPanel
{
	private const int CARD_TYPE = 1;

	public CButton rewardBtn;

	public UIInput input;

	//收集数据，展示
	void Start()
	{
		Scheduler.Call(() =>
		               {
			rewardBtn.gameObject.SetActive(WebUrlM.platform2 != "kongregate");
			rewardBtn.ClickHandler += (sender) =>
			{
				// A web-player build opens the page through browser script; other builds use
				// Application.OpenURL.
				if(Application.isWebPlayer)
				{
					Application.ExternalEval(string.Format("window.open('{0}')", "http://cdn.example/events/card.html"));
				}
				else
				{
					Application.OpenURL("http://cdn.example/events/card.html");
				}
			};

			InitImage();
			InitReward();
		}
		               );
	}

	void Update()
	{
		// Runs every frame, so the claim button follows the input as it is typed.
		Scheduler.Call(() =>
		               {
			if(string.IsNullOrEmpty(input.text.Trim()))
			{
				EnableRewardBtn(false);
			}
			else
			{
				EnableRewardBtn(true);
			}
		}
		);
	}

	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_MEDIA_CARD_REWARD");
	}

	protected override void GetReward()
	{
		string cardNum = input.text.Trim();
		if(string.IsNullOrEmpty(cardNum))
		{
			MessageM.ShowMessage(L.MediaCardReward_1);
			return;
		}
		// The field is cleared before the command is sent, so a repeated click finds nothing to
		// resend.
		input.text = string.Empty;
		Logic.Operation.CmdInputBillingCard.Go(cardNum, CARD_TYPE);
		NewBie.RecordNewbieOp("GetActivityReward", "MediaCard");
	}

	public override void Init()
	{
		menuHint.gameObject.SetActive(false);
	}
}
