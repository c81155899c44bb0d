/*
 * Shows downloaded banner images in rotation on UI objects. Start launches getTxt, which fetches a
 * text file for the store link and then starts three image downloads; each download ends by
 * bumping a shared counter. Once all three are done and at least one sprite arrived,
 * SwapBannersOnInterval cycles the sprites every intervalTime seconds while thegame.menuInt stays
 * below 3. The counter, link and index are static, so all instances share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BannerDownloader : MonoBehaviour
{
	public string PACKAGE_NAME;

	public string URL_LOCATION;

	public string SIZE;

	public string MARKET_NAME;

	public GameObject[] banners;

	public int intervalTime;

	/// <summary>
	/// Built once in Start and reused for every swap wait.
	/// </summary>
	private static WaitForSeconds waitTime;

	[HideInInspector]
	public static string linkToOpen;

	private string allLinks;

	private string[] links;

	public List<Sprite> bannerSprites;

	private static int downloadCounter;

	private static bool didFinishDownload;

	public static int bannerIndex;

	private void Start()
	{
		waitTime = new WaitForSeconds(intervalTime);
		StartCoroutine(getTxt());
	}

	private IEnumerator getTxt()
	{
		for (int i = 0; i < banners.Length; i++)
		{
			banners[i].SetActive(false);
		}
		didFinishDownload = false;
		downloadCounter = 0;
		string urlTxt = URL_LOCATION + "/" + PACKAGE_NAME + "." + SIZE + "." + MARKET_NAME + ".txt";
		WWW marketLinkWWW = new WWW(urlTxt);
		yield return marketLinkWWW;
		if (string.IsNullOrEmpty(marketLinkWWW.error))
		{
			// The text must contain '=' with the store id after it, and the piece after the first
			// '=' becomes the id.
			string[] tmp = marketLinkWWW.text.Split('=');
			linkToOpen = "https://play.google.com/store/apps/details?id=" + tmp[1];
			UnityEngine.Debug.Log("BannerTextURL : " + urlTxt);
			for (int j = 1; j < 4; j++)
			{
				string url = URL_LOCATION + "/" + PACKAGE_NAME + "." + SIZE + "." + MARKET_NAME + "_" + j + ".png?q=";
				StartCoroutine(DownloadImage(url));
			}
			// Failed downloads also count, so this wait ends even if some images fail. If the text
			// fetch itself fails, no images load and the banners stay hidden.
			yield return new WaitUntil(() => didFinishDownload);
			if (bannerSprites.Count > 0 && thegame.menuInt < 3)
			{
				StartCoroutine(SwapBannersOnInterval());
			}
		}
	}

	private IEnumerator DownloadImage(string url)
	{
		WWW tmpWWW = new WWW(url);
		yield return tmpWWW;
		if (string.IsNullOrEmpty(tmpWWW.error))
		{
			UnityEngine.Debug.Log(tmpWWW.url + "MY SIZE IS " + (tmpWWW.bytesDownloaded / 1024f) + "Kb");
			// Each read of texture makes a new one, so it is read once and destroyed after use.
			Texture2D downloaded = tmpWWW.texture;
			Texture2D tmp = new Texture2D(downloaded.width, downloaded.height, TextureFormat.ARGB32, false);
			tmpWWW.LoadImageIntoTexture(tmp);
			tmp.Apply();
			bannerSprites.Add(Sprite.Create(tmp, new Rect(0f, 0f, downloaded.width, downloaded.height), Vector2.one * 0.5f, 100f));
			Destroy(downloaded);
		}
		downloadCounter++;
		if(downloadCounter==3)
		{
			didFinishDownload = true;
		}
	}

	private IEnumerator SwapBannersOnInterval()
	{
		// Every banner gets the same sprite. With menuInt below 2 only the first banner is shown,
		// otherwise only the second, so at least two banners are needed.
		for (int i = 0; i < banners.Length; i++)
		{
			banners[i].GetComponent<Image>().sprite = bannerSprites[bannerIndex];
			banners[i].GetComponent<Image>().preserveAspect = true;
			if (thegame.menuInt < 2)
			{
				banners[0].SetActive(true);
				banners[1].SetActive(false);
			}
			else
			{
				banners[0].SetActive(false);
				banners[1].SetActive(true);
			}
		}
		bannerIndex++;
		// With two sprites the index runs 0, 1, 0, 1 across swaps.
		if (bannerIndex >= bannerSprites.Count)
		{
			bannerIndex = 0;
		}
		yield return waitTime;
		for (int j = 0; j < banners.Length; j++)
		{
			banners[j].SetActive(false);
		}
		if (thegame.menuInt < 3)
		{
			StartCoroutine(SwapBannersOnInterval());
		}
	}
}
