/*
 * Runs a campaign screen with two one-time offers bought with stones for 500 and 2800. Initialize
 * wires the buttons: a purchase button fills in and opens a confirm popup, whose buy button spends
 * stones through GentlmanStone.UseStone and grants rewards in the success callback. OnActiveLayout
 * resets the tap guard, shows the stone count, hides offers already bought and computes the time
 * left. Loop counts that time down each frame, and UpdateRestTime writes it to two labels and
 * re-derives it from the clock about once a second.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using static com.dornetro.unityLibraries.L2;

public class Layout_SpringCampaign : L2_LayoutController
{
    /// <summary>
    /// Static, so it is shared by every instance. It is set by the first confirm tap and cleared
    /// only when a purchase popup is opened or the layout is activated, so later confirm taps in
    /// the same popup are ignored.
    /// </summary>
    static bool antiDoubleClick = false;
    /// <summary>
    /// Seconds until three days after the campaign start; the frame countdown and the periodic
    /// resync both write it.
    /// </summary>
    float restTime = 0;
    List<UILabel> restTimeLabelList = new List<UILabel> ();
    /// <summary>
    /// Seconds left until the next resync of restTime from the clock.
    /// </summary>
    float reloadTimeLimitWait = 1;

    public override void Initialize()
    {
        GameObject buttonBack = Find ( "Scroll/ButtonBack" );
        ClickEvent.SetOnClickEvent ( buttonBack, () =>
            {
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                Control.ChangeScene ( "FarmScene", string.Empty );
            }, UIButtonMessage.Trigger.OnClick
        );
        GameObject diaBuy = Find ( "Scroll/ButtonDiaBuy" );
        ClickEvent.SetOnClickEvent ( diaBuy, () =>
            {
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                Control.ChangeLayout ( "Layout_BuyDia" );
            }, UIButtonMessage.Trigger.OnClick
        );
        GameObject diaPlus = Find ( "Scroll/DiaPlus" );
        ClickEvent.SetOnClickEvent ( diaPlus, () =>
            {
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                Control.ChangeLayout ( "Layout_BuyDia" );
            }, UIButtonMessage.Trigger.OnClick
        );
        #region Popup_SpringCampaign500キャンセルボタン
        // Button on the popup that opens after a successful 500 purchase; it leaves for
        // PowerUpScene with Layout_MemberEdit as second argument.
        GameObject ButtonCancel_500 = GetLayout ( "Popup_SpringCampaign500Buy" ).Find ( "Alpha/Contents/PopupButton1" );
        ClickEvent.SetOnClickEvent ( ButtonCancel_500, () =>
            {
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                Control.ChangeScene ( "PowerUpScene", "Layout_MemberEdit" );
            }, UIButtonMessage.Trigger.OnClick
        );
        #endregion
        #region Popup_SpringCampaign2800キャンセルボタン
        // Button on the popup that opens after a successful 2800 purchase; it returns to FarmScene
        // with Layout_ShopDesignChange.
        GameObject ButtonCancel_2800 = GetLayout ( "Popup_SpringCampaign2800Buy" ).Find ( "Alpha/Contents/PopupButton2" );
        ClickEvent.SetOnClickEvent ( ButtonCancel_2800, () =>
            {
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                Control.ChangeScene ( "FarmScene", "Layout_ShopDesignChange" );
            }, UIButtonMessage.Trigger.OnClick
        );
        #endregion
        #region 購入ボタン500
        GameObject Button500 = Find ( "Scroll/Button500" );
        ClickEvent.SetOnClickEvent ( Button500, () =>
            {
                // Clearing the guard here lets each newly opened confirm popup accept one buy tap.
                antiDoubleClick = false;
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                // Shows the balance with thousands separators, e.g. 12345 becomes "12,345".
                GetLayout ( "Popup_SpringCampaign500" ).FindUILabel ( "Alpha/Contents/NowDia" ).text = "現在：" + string.Format ( "{0:#,0}", GentlmanStone.currentStoneCount ) + "ダイヤ";
                GetLayout ( "Popup_SpringCampaign500" ).GetComponent<PopupController> ().OpenPopup ();
            }, UIButtonMessage.Trigger.OnClick
        );
        #endregion
        #region 購入ボタン2800
        GameObject Button2800 = Find ( "Scroll/Button2800" );
        ClickEvent.SetOnClickEvent ( Button2800, () =>
            {
                antiDoubleClick = false;
                Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
                GetLayout ( "Popup_SpringCampaign2800" ).FindUILabel ( "Alpha/Contents/NowDia" ).text = "現在：" + string.Format ( "{0:#,0}", GentlmanStone.currentStoneCount ) + "ダイヤ";
                GetLayout ( "Popup_SpringCampaign2800" ).GetComponent<PopupController> ().OpenPopup ();
            }, UIButtonMessage.Trigger.OnClick
        );
        #endregion
        ClickEvent.SetOnClickEvent ( GetLayout ( "Popup_SpringCampaign500" ).Find ( "Alpha/Contents/PopupButtonBuy" ), () => {
            Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
            // The tap sound plays before this check, so ignored repeat taps still make a sound.
            if ( antiDoubleClick == true )
            {
                return;
            }
            // Set before the balance check, so after the insufficient-stones path the guard stays
            // set until a purchase popup is opened again.
            antiDoubleClick = true;
            if ( ! GentlmanStone.IsBuyable ( 500 ) )
            {
                GetLayout ( "Popup_SpringCampaign500" ).GetComponent<PopupController> ().ClosePopup ();
                GlobalLayoutController.ViewDiaTarinaiPopup ();
                return;
            }
            // The connecting indicator is hidden only in the success callback; the error callback
            // shows a server error instead.
            GlobalLayoutController.ViewConnecting ();
            int spend = 500;
            // Runs after UseStone reports success. It grants two characters, 100000 gold and 50
            // medals, swaps the confirm popup for the result popup, hides the offer, and records
            // the purchase that OnActiveLayout checks.
            Action GetItemAction = () =>
            {
                UserData.NewGirlGet ( "BigShirayuki" );
                UserData.NewGirlGet ( "TrainidolSanae" );
                UserData.UpGoldCount ( 100000 );
                UserData.UpMedalCount ( 50 );
                GetLayout ( "Popup_SpringCampaign500" ).GetComponent<PopupController> ().ClosePopup ();
                GetLayout ( "Popup_SpringCampaign500Buy" ).GetComponent<PopupController> ().OpenPopup ();
                Hide ( "Scroll/Button500" );
                UserData.SetCampaignItemBought ( "2016StartDashCampaign_500", true );
                GlobalLayoutController.HideConnecting ();
            };
            Action ErrorAction = () =>
            {
                GlobalLayoutController.ViewServerError ();
            };
            // The last two arguments tag the spend with the campaign id and price.
            GentlmanStone.UseStone ( spend, GetItemAction, ErrorAction, "2016StartDashCampaign", "500" );
        }, UIButtonMessage.Trigger.OnClick );
        // Same flow as the 500 offer, with a 2800 price check and its own rewards and purchase
        // key.
        ClickEvent.SetOnClickEvent ( GetLayout ( "Popup_SpringCampaign2800" ).Find ( "Alpha/Contents/PopupButtonBuy" ), () => {
            Sound.PlaySEAutoChannel ( Asset.Load ( "SE_ButtonTap", typeof ( AudioClip ) ) as AudioClip );
            if ( antiDoubleClick == true )
            {
                return;
            }
            antiDoubleClick = true;
            if ( ! GentlmanStone.IsBuyable ( 2800 ) )
            {
                GetLayout ( "Popup_SpringCampaign2800" ).GetComponent<PopupController> ().ClosePopup ();
                GlobalLayoutController.ViewDiaTarinaiPopup ();
                return;
            }
            GlobalLayoutController.ViewConnecting ();
            int spend = 2800;
            Action GetItemAction = () =>
            {
                UserData.NewGirlGet ( "BigKaguya" );
                UserData.NewGirlGet ( "BigAkazukin" );
                UserData.UpGoldCount ( 300000 );
                UserData.UpMedalCount ( 100 );
                // Besides characters, gold and medals, this offer unlocks the BillBath shop
                // design.
                UserData.SetEnableMainShopDesign ( "BillBath", true );
                GetLayout ( "Popup_SpringCampaign2800" ).GetComponent<PopupController> ().ClosePopup ();
                GetLayout ( "Popup_SpringCampaign2800Buy" ).GetComponent<PopupController> ().OpenPopup ();
                Hide ( "Scroll/Button2800" );
                UserData.SetCampaignItemBought ( "2016StartDashCampaign_2800", true );
                GlobalLayoutController.HideConnecting ();
            };
            Action ErrorAction = () =>
            {
                GlobalLayoutController.ViewServerError ();
            };
            GentlmanStone.UseStone ( spend, GetItemAction, ErrorAction, "2016StartDashCampaign", "2800" );
        }, UIButtonMessage.Trigger.OnClick );
    }

    public override void OnActiveLayout()
    {
        // Resetting here means a guard left set by an earlier visit does not block the buy
        // buttons.
        antiDoubleClick = false;
        GlobalLayoutController.SetHeaderActive ( true );
        GlobalLayoutController.SetBottomButtonActive ( true );
        FindUILabel ( "Scroll/DiaCount" ).text = string.Format ( "{0:#,0}", GentlmanStone.currentStoneCount );
        // 3*24*60*60 = 259200 seconds, so the deadline is three days after the start. For example,
        // 200000 seconds after the start this gives 59200; after the deadline it goes negative
        // until Loop clamps it.
        restTime = UserData.GetStartDashCampaignStartTime() + ( 3 * 24 * 60 * 60 ) - LGS.Time.GetUnixTime ();
        // Rebuilt on each activation so the same labels are not added again.
        restTimeLabelList = new List<UILabel>();
        restTimeLabelList.Add( FindUILabel( "Scroll/RestTime1" ) );
        restTimeLabelList.Add( FindUILabel( "Scroll/RestTime2" ) );
        // Each offer stays visible only while its bought flag is false.
        Find ( "Scroll/Button500" ).SetActive( !UserData.IsCampaignItemBought( "2016StartDashCampaign_500" ) );
        Find ( "Scroll/Button2800" ).SetActive( !UserData.IsCampaignItemBought( "2016StartDashCampaign_2800" ) );
    }

    public override void Loop()
    {
        restTime -= Time.deltaTime;
        // Clamped before formatting, so the labels never show a negative time.
        if ( restTime < 0 ) restTime = 0;
        UpdateRestTime();
    }

    #region for restTimeLabelList
    /// <summary>
    /// Truncates the seconds to an int and shows the two largest units. 59200 is under one day, so
    /// it gives 16 hours (57600) and 1600/60 = 26 minutes: "あと16時間26分". 90061 gives 1 day and
    /// 3661/3600 = 1 hour: "あと1日1時間".
    /// </summary>
    private void UpdateRestTime()
    {
        // This local shadows the field, so the field is written below through this.restTime.
        int restTime = (int)this.restTime;
        string restTimeString = "あと";
        if ( restTime >= ( 60 * 60 * 24 ) )
        {
            restTimeString += restTime/( 60 * 60 * 24 ) + "日" + restTime % ( 60 * 60 * 24 ) /( 60 * 60 ) + "時間";
        }
        else if ( restTime >= ( 60 * 60 ) )
        {
            restTimeString += restTime/( 60 * 60 ) + "時間" + restTime % ( 60*60 ) /60 + "分";
        }
        else if ( restTime >= 60 )
        {
            restTimeString += restTime/60 + "分" + restTime%60 + "秒";
        }
        else
        {
            restTimeString += restTime + "秒";
        }
        foreach( UILabel restTimeLabel in restTimeLabelList )
        {
            restTimeLabel.text = restTimeString;
        }
        // Between resyncs the value only drifts by frame time. The resync comes after the labels
        // are written, so it shows next frame, after Loop has subtracted deltaTime and clamped it.
        reloadTimeLimitWait -= Time.deltaTime;
        if ( reloadTimeLimitWait > 0 )
        {
            return;
        }
        reloadTimeLimitWait = 1;
        this.restTime = UserData.GetStartDashCampaignStartTime() + ( 3 * 24 * 60 * 60 ) - LGS.Time.GetUnixTime ();
    }
    #endregion
}
