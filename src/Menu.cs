/*
 * Runs the main menu screen. On scene start it either shows the loading view or jumps straight to
 * the store. Button presses are routed by their static name to ads, sharing, rating, the exit
 * dialog and store screens. Show and hide run as coroutines hosted on UIManager: each polls once
 * per second until six UIManager completion flags are all true, then starts one staggered Move per
 * button. Move slides a button, and for gameObj1 it sets menuComplete and, after a hide, turns off
 * menuObj.
 */
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Menu : MonoBehaviour
{
  /// <summary>
  /// Set in Awake so other scripts can reach the menu; if several instances wake, the last one
  /// wins.
  /// </summary>
  public static Menu menuScript;
  public GameObject menuObj;
  /// <summary>
  /// Static, so it keeps its value across scene reloads: false only on the first Start, which shows
  /// loading instead of the store.
  /// </summary>
  public static bool bStarted;

  [SerializeField] private Transform gameObj1;
  [SerializeField] private Transform moreObj;
  [SerializeField] private Transform freeCoinsObj;
  [SerializeField] private Transform rateObj;
  [SerializeField] private Transform setObj;
  [SerializeField] private Transform playObj;
  [SerializeField] private Transform shareObj;
  [SerializeField] private Transform TopObj;

  private void Awake()
  {
    menuScript = this;
  }

  // Use this for initialization
  void Start()
  {
    GameR.SetGameState(GameState.MENU);
    if (bStarted)
    {
      // On a repeat start the menu stays hidden and the store opens in MAP state.
      ShowMenu(false);
      Store.storeScript.ShowStore(true, GameState.MAP);
    }
    else
    {
      ShowMenu(false);
      Loading.loadScript.ShowLoading(true);
    }
    bStarted = true;
  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetKeyDown(KeyCode.A))
    {
      PlayShowAnimation();
    }
  }
  /// <summary>
  /// Showing also resets game state to MENU; hiding leaves the state unchanged.
  /// </summary>
  public void ShowMenu(bool bShow)
  {
    if (bShow)
    {
      GameR.SetGameState(GameState.MENU);
      menuObj.SetActive(true);
    }
    else
    {
      menuObj.SetActive(false);
    }
  }

  public void MenuBtnResponse()
  {
    // The clicked button must set BtnClick.btnname before this runs; an unmatched name does
    // nothing.
    switch (BtnClick.btnname)
    {
      case "Play":
        ShowMenu(false);
        Store.storeScript.ShowStore(true, GameState.MAP);
        break;
      case "Rate":
        U3dCallAndroid.rateGame();
        break;
      case "Share":
        U3dCallAndroid.ShareOther();
        break;
      case "Set":
        ShowMenu(false);
        Store.storeScript.ShowStore(true, GameState.SET);
        break;
      case "Exit":
        Exit.exitScript.ShowExit(true, true);
        // The exit dialog always opens; an AdMob interstitial is requested only when
        // showChartboostOnly returns false.
        if (Ads.ads.showChartboostOnly())
        {

        }
        else
        {
          Ads.ads.showAdMobInterstitialOnly();
        }
        break;
      case "More":
        // When Chartboost has no more-apps page for the default location, the exit dialog opens
        // instead, with false as its second argument.
        if (ChartboostSDK.Chartboost.hasMoreApps(CBLocation.Default))
        {
          ChartboostSDK.Chartboost.showMoreApps(CBLocation.Default);
        }
        else
        {
          Exit.exitScript.ShowExit(true, false);
        }
        break;
      case "Game1":
        U3dCallAndroid.OpenDownload("gta.Mafia2.GrandSanAndreas");
        break;
      case "FreeCoins":
        UnityAds.unityads.ShowRewordAds();
        break;
    }
  }

  public void PlayShowAnimation()
  {
    UIManager.Instance.StartCoroutine(ShowMenu());
  }

  public void PlayHideAnimation()
  {
    UIManager.Instance.StartCoroutine(HideMenu());
  }

  private IEnumerator ShowMenu()
  {
    yield return new WaitForSeconds(1f);
    // Rechecks every second with no time limit, so the slide-in starts only after all six flags
    // are true.
    while (!UIManager.Instance.storeComplete || !UIManager.Instance.weaponComplete ||
           !UIManager.Instance.mapComplete || !UIManager.Instance.setComplete ||
           !UIManager.Instance.defneseComplete || !UIManager.Instance.shopComplete)
    {
      yield return new WaitForSeconds(1f);
    }
    menuObj.SetActive(true);
    UIManager.Instance.menuComplete = false;
    // Each button starts 0.05 s after the previous one; the Move coroutines overlap rather than
    // wait for each other.
    StartCoroutine(Move(TopObj.gameObject, new Vector3(0, 216f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(gameObj1.gameObject, new Vector3(-345f, 131.8f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(moreObj.gameObject, new Vector3(-340.4f,-161.5f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(freeCoinsObj.gameObject, new Vector3(-347.6f, -113.8f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(rateObj.gameObject, new Vector3(358.7f, -141.52f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(setObj.gameObject, new Vector3(357.97f, -64.5f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(playObj.gameObject, new Vector3(322.9f, 210.9f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(shareObj.gameObject, new Vector3(356.2f, 0, 0f)));
  }

  private IEnumerator HideMenu()
  {
    // Cleared before the wait, so menuComplete reads false during the whole delay.
    UIManager.Instance.menuComplete = false;
    yield return new WaitForSeconds(1f);
    while (!UIManager.Instance.storeComplete || !UIManager.Instance.weaponComplete ||
           !UIManager.Instance.mapComplete || !UIManager.Instance.setComplete ||
           !UIManager.Instance.defneseComplete || !UIManager.Instance.shopComplete)
    {
      yield return new WaitForSeconds(1f);
    }
    // An x of 500 (810 for the top bar) sends buttons off to the right; gameObj1 goes last, and
    // its x of 500 is what Move checks before hiding menuObj.
    StartCoroutine(Move(TopObj.gameObject, new Vector3(810f, 216f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(shareObj.gameObject, new Vector3(500, 0, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(playObj.gameObject, new Vector3(500f, 210.9f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(setObj.gameObject, new Vector3(500f, -80f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(rateObj.gameObject, new Vector3(500f, -80f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(freeCoinsObj.gameObject, new Vector3(500f, -113.8f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(moreObj.gameObject, new Vector3(500f, -161.5f, 0f)));
    yield return new WaitForSeconds(0.05f);
    StartCoroutine(Move(gameObj1.gameObject, new Vector3(500f, 131.8f, 0f)));
  }

  private IEnumerator Move(GameObject obj, Vector3 Pos)
  {
    float t = 0f;
    Vector3 OldPos = obj.transform.localPosition;
    // t rises by three times the frame time, so a move lasts about a third of a second: at 60 fps
    // t gains about 0.05 per frame and reaches 1 after roughly 20 frames. Vector3.Lerp clamps t to
    // 1, so the last step lands exactly on Pos.
    while (t < 1)
    {
      yield return 1f;
      t += Time.deltaTime * 3f;
      obj.transform.localPosition = Vector3.Lerp(OldPos, Pos, t);
    }
    if (obj == gameObj1.gameObject)
    {
      UIManager.Instance.menuComplete = true;
      if(Pos.x == 500f)
        menuObj.SetActive(false);
    }
      
  }
}
