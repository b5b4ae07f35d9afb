using UnityEngine;
using Logic;
using System.IO;
using System.Security.Cryptography;
using System;
#if USE_BETADEV || USE_OFFICAL
using com.facebook.csharpsdk;
#else
#endif

public partial class ScriptM
{
	private static System.Object CALC_BOOK_SLYRDZ_PROP(int ilevel)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray entries = result.AsArray;

		Logic.LPC.LPCValue propValue3 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property3 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.STR));
		if(ilevel > 0)
			propValue3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 25));
		else
			propValue3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?")); 
		property3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		property3.AsMapping.Add("prop", propValue3);
		entries.Add(property3);

		Logic.LPC.LPCValue propValue4 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property4 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue4.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.CON));
		if(ilevel > 0)
			propValue4.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 25));
		else
			propValue4.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?")); 
		property4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		property4.AsMapping.Add("prop", propValue4);
		entries.Add(property4);

		Logic.LPC.LPCValue property1 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue1 = Logic.LPC.LPCValueFactory.CreateMapping();
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20357));
		propValue1.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		propValue1.AsMapping.Add("prop", property1);
		entries.Add(propValue1);

		Logic.LPC.LPCValue propValue5 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property5 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.INT));
		if(ilevel > 10)
			propValue5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 50));
		else
			propValue5.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));     
		
		property5.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		property5.AsMapping.Add("prop", propValue5);
		entries.Add(property5);

		Logic.LPC.LPCValue propValue7 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property7 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue7.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.DEX));
		if(ilevel > 10)
			propValue7.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 50));
		else
			propValue7.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		property7.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		property7.AsMapping.Add("prop", propValue7);
		entries.Add(property7);

		Logic.LPC.LPCValue propValue8 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property8 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.WIS));
		if(ilevel > 15)
			propValue8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 15) * 100));
		else
			propValue8.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		property8.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
		property8.AsMapping.Add("prop", propValue8);
		entries.Add(property8);

		Logic.LPC.LPCValue propValue9 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property9 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue9.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.CHR));
		if(ilevel > 15)
			propValue9.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 15) * 100));
		else
			propValue9.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		property9.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
		property9.AsMapping.Add("prop", propValue9);
		entries.Add(property9);

		Logic.LPC.LPCValue propValue10 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue property10 = Logic.LPC.LPCValueFactory.CreateMapping();
		propValue10.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		propValue10.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		propValue10.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20502));
		
		property10.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		property10.AsMapping.Add("prop", propValue10);
		entries.Add(property10);


		return result;
	}

	private static System.Object CALC_BOOK_SSKSCG_PROP(int ilevel)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray entries = result.AsArray;
		
		Logic.LPC.LPCValue property2 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue2 = Logic.LPC.LPCValueFactory.CreateMapping();
		property2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.STR));
		if(ilevel > 0)
			property2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 30));
		else
			property2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));        
		propValue2.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		propValue2.AsMapping.Add("prop", property2);
		entries.Add(propValue2);
		
		Logic.LPC.LPCValue property3 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue3 = Logic.LPC.LPCValueFactory.CreateMapping();
		property3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.CON));
		
		if(ilevel > 0)
			property3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 30));
		else
			property3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));        
		propValue3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		propValue3.AsMapping.Add("prop", property3);
		entries.Add(propValue3);
		
		Logic.LPC.LPCValue property4 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue4 = Logic.LPC.LPCValueFactory.CreateMapping();
		property4.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property4.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property4.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20503));
		propValue4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		propValue4.AsMapping.Add("prop", property4);
		entries.Add(propValue4);
		
		Logic.LPC.LPCValue property5 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue5 = Logic.LPC.LPCValueFactory.CreateMapping();
		property5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
		if(ilevel > 10)
			property5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 30));
		else
			property5.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		propValue5.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		propValue5.AsMapping.Add("prop", property5);
		entries.Add(propValue5);
		
		Logic.LPC.LPCValue property6 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue6 = Logic.LPC.LPCValueFactory.CreateMapping();
		property6.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
		if(ilevel > 10)
			property6.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 30));
		else
			property6.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));       
		propValue6.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		propValue6.AsMapping.Add("prop", property6);
		entries.Add(propValue6);
		
		Logic.LPC.LPCValue property7 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue7 = Logic.LPC.LPCValueFactory.CreateMapping();
		property7.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property7.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property7.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20501));
		propValue7.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		propValue7.AsMapping.Add("prop", property7);
		entries.Add(propValue7);
		
		Logic.LPC.LPCValue property8 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue8 = Logic.LPC.LPCValueFactory.CreateMapping();
		property8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.INT));
		if(ilevel > 20)
			property8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
		else
			property8.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		propValue8.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		propValue8.AsMapping.Add("prop", property8);
		entries.Add(propValue8);

		Logic.LPC.LPCValue property9 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue9 = Logic.LPC.LPCValueFactory.CreateMapping();
		property9.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.DEX));
		if(ilevel > 20)
			property9.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
		else
			property9.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		propValue9.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		propValue9.AsMapping.Add("prop", property9);
		entries.Add(propValue9);
		
		Logic.LPC.LPCValue property10 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue10 = Logic.LPC.LPCValueFactory.CreateMapping();
		property10.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.WIS));
		if(ilevel > 25)
			property10.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 150));
		else
			property10.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));   
		propValue10.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		propValue10.AsMapping.Add("prop", property10);
		entries.Add(propValue10);
		
		Logic.LPC.LPCValue property11 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue11 = Logic.LPC.LPCValueFactory.CreateMapping();
		property11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.CHR));
		if(ilevel > 25)
			property11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 150));
		else
			property11.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));          
		propValue11.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		propValue11.AsMapping.Add("prop", property11);
		entries.Add(propValue11);
		
		Logic.LPC.LPCValue property1 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue1 = Logic.LPC.LPCValueFactory.CreateMapping();
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20503));
		propValue1.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
		propValue1.AsMapping.Add("prop", property1);
		entries.Add(propValue1);
		
		return result;
	}

	private static System.Object CALC_BOOK_UPGRADE_COST(int iLevel, int iVipLv)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateMapping();
		
		int point = 0;
		if (iLevel <= 5)
		{
			point = COST.BOOK_UPGRADE_COST_LV_TO_5;
		}
		else if (iLevel <= 10)
		{
			point = COST.BOOK_UPGRADE_COST_LV_6_TO_10;
		}
		else if (iLevel <= 15)
		{
			point = COST.BOOK_UPGRADE_COST_LV_11_TO_15;
		}
		else if (iLevel <= 20)
		{
			point = COST.BOOK_UPGRADE_COST_LV_16_TO_20;
		}
		else if (iLevel <= 25)
		{
			point = COST.BOOK_UPGRADE_COST_LV_21_TO_25;
		}
		else if (iLevel <= 30)
		{
			point = COST.BOOK_UPGRADE_COST_LV_26_TO_30;
		}
		else if (iLevel <= 35)
		{
			point = COST.BOOK_UPGRADE_COST_LV_31_TO_35;
		}
		else if (iLevel <= 40)
		{
			point = COST.BOOK_UPGRADE_COST_LV_36_TO_40;
		}
		else if (iLevel <= 45)
		{
			point = COST.BOOK_UPGRADE_COST_LV_41_TO_45;
		}
		else if (iLevel <= 50)
		{
			point = COST.BOOK_UPGRADE_COST_LV_46_TO_50;
		}
		else if (iLevel <= 55)
		{
			point = COST.BOOK_UPGRADE_COST_LV_51_TO_55;
		}
		else
		{
			point = COST.BOOK_UPGRADE_COST_LV_56_TO;
		}
		
		result.AsMapping.Add("lineage_point", Logic.LPC.LPCValueFactory.Create(point));
		
		if(iVipLv >= 4)
		{
			if(iLevel <= 1) 
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV1;
			}
			else if (iLevel <= 5)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV2_TO_5;
			}
			else if (iLevel <= 10)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_6_TO_10;
			}
			else if (iLevel <= 15)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_11_TO_15;
			}
			else if (iLevel <= 20)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_16_TO_20;
			}
			else if (iLevel <= 25)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_21_TO_25;
			}
			else if (iLevel <= 30)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_26_TO_30;
			}
			else if (iLevel <= 35)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_31_TO_35;
			}
			else if (iLevel <= 40)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_36_TO_40;
			}
			else if (iLevel <= 45)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_41_TO_45;
			}
			else if (iLevel <= 50)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_46_TO_50;
			}
			else if (iLevel <= 55)
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_51_TO_55;
			}
			else
			{
				point = COST.BOOK_UPGRADE_COST_GEM_LV_56_TO;
			}
			
			result.AsMapping.Add("gem", Logic.LPC.LPCValueFactory.Create(point));
		}
		
		return result;
	}

	private static System.Object CALC_BOOK_WNSDZF_PROP(int ilevel)
	{
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray entries = result.AsArray;
		
		Logic.LPC.LPCValue property2 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue2 = Logic.LPC.LPCValueFactory.CreateMapping();
		property2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.STR));
		if(ilevel > 0)
			property2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 30));
		else
			property2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));        
		propValue2.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		propValue2.AsMapping.Add("prop", property2);
		entries.Add(propValue2);
		
		Logic.LPC.LPCValue property3 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue3 = Logic.LPC.LPCValueFactory.CreateMapping();
		property3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.CON));
		
		if(ilevel > 0)
			property3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 30));
		else
			property3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));        
		propValue3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		propValue3.AsMapping.Add("prop", property3);
		entries.Add(propValue3);
		
		Logic.LPC.LPCValue property4 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue4 = Logic.LPC.LPCValueFactory.CreateMapping();
		property4.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property4.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property4.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20527));
		propValue4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		propValue4.AsMapping.Add("prop", property4);
		entries.Add(propValue4);
		
		Logic.LPC.LPCValue property5 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue5 = Logic.LPC.LPCValueFactory.CreateMapping();
		property5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
		if(ilevel > 10)
			property5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 30));
		else
			property5.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		propValue5.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		propValue5.AsMapping.Add("prop", property5);
		entries.Add(propValue5);
		
		Logic.LPC.LPCValue property6 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue6 = Logic.LPC.LPCValueFactory.CreateMapping();
		property6.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
		if(ilevel > 10)
			property6.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 30));
		else
			property6.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));       
		propValue6.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		propValue6.AsMapping.Add("prop", property6);
		entries.Add(propValue6);
		
		Logic.LPC.LPCValue property7 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue7 = Logic.LPC.LPCValueFactory.CreateMapping();
		property7.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property7.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property7.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20524));
		propValue7.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		propValue7.AsMapping.Add("prop", property7);
		entries.Add(propValue7);
		
		Logic.LPC.LPCValue property8 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue8 = Logic.LPC.LPCValueFactory.CreateMapping();
		property8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.INT));
		if(ilevel > 20)
			property8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
		else
			property8.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		propValue8.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		propValue8.AsMapping.Add("prop", property8);
		entries.Add(propValue8);
		
		Logic.LPC.LPCValue property9 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue9 = Logic.LPC.LPCValueFactory.CreateMapping();
		property9.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.DEX));
		if(ilevel > 20)
			property9.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
		else
			property9.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		propValue9.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		propValue9.AsMapping.Add("prop", property9);
		entries.Add(propValue9);
		
		Logic.LPC.LPCValue property10 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue10 = Logic.LPC.LPCValueFactory.CreateMapping();
		property10.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.WIS));
		if(ilevel > 25)
			property10.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 150));
		else
			property10.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));   
		propValue10.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		propValue10.AsMapping.Add("prop", property10);
		entries.Add(propValue10);
		
		Logic.LPC.LPCValue property11 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue11 = Logic.LPC.LPCValueFactory.CreateMapping();
		property11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.CHR));
		if(ilevel > 25)
			property11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 150));
		else
			property11.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));          
		propValue11.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		propValue11.AsMapping.Add("prop", property11);
		entries.Add(propValue11);
		
		Logic.LPC.LPCValue property1 = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue propValue1 = Logic.LPC.LPCValueFactory.CreateMapping();
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)Logic.PLAYER_ATTRIB.ADDITIONAL_HIT));
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		property1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20527));
		propValue1.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
		propValue1.AsMapping.Add("prop", property1);
		entries.Add(propValue1);
		return result;
	}
}
