/*
 * Turns a server notice string into a list of image notice entries and downloads textures by URL.
 * Init splits the text on [img] tags and then splits each piece on the url, skip and festivalID
 * tags. The first token becomes the url, and a third token is read as an integer id. Co_LoadImg
 * does not use the list and has to run as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActNoticeMessage
{
    public List<ActImgNotice> imgAnnList = new List<ActImgNotice>();

    public void Init(string _strFromServer)
    {
        if (string.IsNullOrEmpty(_strFromServer))
        {
            return;
        }
        // Text with no [img] tag adds nothing. Each call appends to imgAnnList and never clears
        // it.
        if (_strFromServer.Contains("[img]"))
        {
            string[] outerSplitAnn = _strFromServer.Split(new[] { "[img]", "[/img]" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < outerSplitAnn.Length; i++)
            {
                // Tags next to each other leave empty pieces, which are dropped. For example,
                // "[url]a.png[/url][skip]3[/skip][festivalID]7[/festivalID]" gives "a.png", "3"
                // and "7", so url is a.png and loginPrizeId is 7.
                string[] innerSplitAnn = outerSplitAnn[i].Split(new[] { "[url]", "[/url]", "[skip]", "[/skip]", "[festivalID]", "[/festivalID]" }, StringSplitOptions.RemoveEmptyEntries);

                ActImgNotice imgN = new ActImgNotice();
                // The entry is added before its fields are filled, so a piece with no tokens still
                // leaves an entry with a null url.
                imgAnnList.Add(imgN);
                if (innerSplitAnn.Length > 0)
                {
                    imgN.url = innerSplitAnn[0];
                }

                if (innerSplitAnn.Length >= 3)
                {
                    try
                    {
                        // A third token that is not a number is logged, and loginPrizeId stays 0.
                        imgN.loginPrizeId = int.Parse(innerSplitAnn[2]);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.ToString());
                    }
                }
            }
        }
    }

    public IEnumerator Co_LoadImg(string _shortUrl, Action< Texture> _onComplete)
    {
        WWW www = new WWW(_shortUrl);
        yield return www;
        // If there is an error, or the texture is null, _onComplete is not called.
        if (www.error != null)
        {
            Debug.LogError("WWW download had an error:" + www.error);
            yield break;
        }
        if (null != www.texture)
        {
            _onComplete(www.texture);
        }
    }
}

public class ActImgNotice
{
    public string url;
    public Texture tex;
    public int loginPrizeId;
}
