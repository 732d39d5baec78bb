/*
 * Posts small analytics records to server endpoints through L2.LGS.APIRequestSimpleText. Each JSON
 * body is built by string concatenation and includes UserData.serverUserId. The party-attack
 * report is limited to once per day through a stored date, while the target and per-stage reports
 * send on every call.
 */
using UnityEngine;
using com.dornetro.unityLibraries;

public class Analysis
{
	public static void SendActiveUserData( string target )
	{

		L2.LGS.APIRequestSimpleText (
			"app_api/analysis/active_user.php",
			@"{""target"":""" + target + @""",""user_id"":""" + UserData.serverUserId + @"""}",
			"SIGNATURE_KEY_1",
			"SIGNATURE_KEY_2",
			"SIGNATURE_KEY_3",
			"SIGNATURE_KEY_4",
			0,
			5,
			(s)=>{
			},
			()=>{
			}
		);
	}


	public static void SentPartyTotalAttack( long totalAttack )
	{
		// The stored value is compared with today's L2.LGS.Time.Ymd, so a second call on the same
		// day returns early. The date is saved before the request, so a failed send still counts
		// for that day.
		if (L2.RaidPlayerPrefs.GetInt ("SentPartyTotalAttack") == L2.LGS.Time.Ymd) {
			return;
		}
		
		L2.RaidPlayerPrefs.SetInt ("SentPartyTotalAttack",L2.LGS.Time.Ymd);
		
		
		string sentMsg = "";
		// Joins the battle member ids of slots 1 to 19 with commas and leaves a trailing comma,
		// e.g. "a,b,...,s,".
		for (int i=1;i<=19;i++) {
			sentMsg += UserData.GetBattleMemberId(i) + ",";
		}
		
		
		L2.LGS.APIRequestSimpleText (
			"app_api/analysis/active_user.php",
			@"{""target"":""partyAttack"",""user_id"":""" + UserData.serverUserId + @""",""attack"":""" + totalAttack + @""",""partyMember"":""" + sentMsg + @"""}",
			"SIGNATURE_KEY_1",
			"SIGNATURE_KEY_2",
			"SIGNATURE_KEY_3",
			"SIGNATURE_KEY_4",
			0,
			5,
			(s)=>{
			},
			()=>{
			}
		);
	}

	public static void SentPartyTotalAttack( int stageNumber , long attack )
	{
		L2.LGS.APIRequestSimpleText (
			"app_api/analysis/battle_log.php",
			@"{""user_id"":""" + UserData.serverUserId + @""",""stage"":""" + stageNumber + @""",""attack"":""" + attack + @"""}",
			"SIGNATURE_KEY_5",
			"SIGNATURE_KEY_6",
			"SIGNATURE_KEY_7",
			"SIGNATURE_KEY_8",
			0,
			5,
			(s)=>{
			},
			()=>{
			}
		);
	}
}
