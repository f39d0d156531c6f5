using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class Exit : MonoBehaviour
{
	public GameObject exitObj;
	GameState preState;
	public static Exit exitScript;
	public GameObject rate, exit;
	public TweenScale ts;

	static Dictionary<string, int> wz;
	// Use this for initialization
	void Start()
	{
		exitObj.SetActive(false);
		exitScript = this;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void ShowExit(bool bShow, bool bExit)
	{
		if (bShow == true)
		{
			ts.ResetToBeginning();
			ts.PlayForward();
			preState = GameR.gameState;
			GameR.gameState = GameState.EXIT;
			exitObj.SetActive(true);
			if (bExit == true)
			{
				rate.SetActive(true);
				exit.SetActive(true);
			}
			else
			{
				rate.SetActive(false);
				exit.SetActive(false);
			}

		}
		else
		{
			GameR.gameState = preState;
			exitObj.SetActive(false);
		}
	}

	public void ResponseExitBtn(string btnStr)
	{
		switch (btnStr)
		{
		//返回
		case "Close":
			ShowExit(false, true);
			break;
		//评分
		case "Rate":
			U3dCallAndroid.rateGame();
			break;
		//退出
		case "Exit":
			Application.Quit();
			break;
		//跳转1
		case "Game1":
			#if UNITY_ANDROID
			U3dCallAndroid.OpenDownload("gta.Mafia2.GrandSanAndreas");
			#endif

			break;
		//跳转2
		case "Game2":
			#if UNITY_ANDROID
			U3dCallAndroid.OpenDownload("gta.Mafia2.GrandSanAndreas");
			#endif
			break;

		}
		
	}
}
