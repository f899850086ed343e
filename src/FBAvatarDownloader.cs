/*
 * Fetches profile pictures and assigns them to UI images, either through Graph API picture
 * requests made with the Facebook SDK or by downloading a plain URL. Downloaded results are kept
 * in two in-memory dictionaries keyed by user id. LoadOrDownloadAvatar and
 * LoadOrDownloadGoogleAvatar share the texture cache, DownloadAvatar uses the sprite cache, and
 * DownloadAvatarSprite caches nothing. Each caching entry point first calls its flush method, then
 * either serves a cache hit at once or starts an asynchronous request whose callback fills the
 * cache and the image.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class FBAvatarDownloader : Singleton<FBAvatarDownloader>
{
    private bool isFlushing;
    Dictionary<string, Texture2D> cachedTexture = new Dictionary<string, Texture2D>();
    Dictionary<string, Sprite> cachedSprite = new Dictionary<string, Sprite>();
    /// <summary>
    /// Used both as the requested picture width and height in pixels and as the cache size limit: a
    /// dictionary is cleared once it holds more than 110 entries.
    /// </summary>
    int dimention = 110;
    //  USER SECTION
    public void LoadOrDownloadAvatar(RawImage ava, string id)
    {
       FlushCache();
       if (cachedTexture.ContainsKey(id))
        {
            ava.texture = cachedTexture[id];
        }
        else
        {
            // On a miss the image keeps its current texture until the Graph request returns; an
            // error or a missing texture leaves it unchanged.
            FB.API(Getpicture(id, width: dimention, height: dimention), HttpMethod.GET, result =>
            {
                if (result.Error != null || result.Texture == null)
                {
                    return;
                }
                if (result.Texture != null)
                {
                    // Checked again because another request for the same id may have finished
                    // first, and Add throws on a duplicate key.
                    if (!cachedTexture.ContainsKey(id))
                    {
                        cachedTexture.Add(id, result.Texture);
                    }
                    // The target may have been destroyed while the request was pending; Unity's
                    // null comparison is true for destroyed objects.
                    if(ava != null)
                    {
                        ava.texture = result.Texture;
                    }
                }
            });
        }
    }

    public void LoadOrDownloadGoogleAvatar(Image ava, string id, string url)
    {
        FlushCache();
        if (cachedTexture.ContainsKey(id))
        {
            Texture2D tex = cachedTexture[id];
            // A new sprite with a centred pivot is built from the cached texture on every hit.
            ava.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.one * 0.5f);
        }
        else
        {
            StartCoroutine(DownloadGoogleAvatar(ava, url, id));
        }
    }

    IEnumerator DownloadGoogleAvatar(Image ava,string url,string id)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;
            // The 2x2 size is only a placeholder; LoadImageIntoTexture resizes the texture to the
            // downloaded image.
            Texture2D tex = new Texture2D(2, 2);
            www.LoadImageIntoTexture(tex);
            Sprite sprAvatar = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.one * 0.5f);
            // A failed download is not cached, so the next call tries again.
            if(string.IsNullOrEmpty(www.error) && !cachedTexture.ContainsKey(id))
            {
                cachedTexture.Add(id,tex);
            }
            if(tex!=null && ava !=null)
            {
                ava.sprite = sprAvatar;
            }
        }
    }
    public void DownloadAvatar(Image ava, string userId)
    {
        FlushCacheSprite();
        if (cachedSprite.ContainsKey(userId))
        {
            // A hit hands out the same cached Sprite object, so several images can share it.
            ava.sprite = cachedSprite[userId];
        }
        else
        {
            FB.API(Getpicture(userId, width: dimention, height: dimention), HttpMethod.GET, result =>
            {
                if (result.Error != null)
                {
                    return;
                }
                if (result.Texture == null)
                {
                    return;
                }
                if (result.Texture != null && ava != null)
                {

                    Sprite spriteUser = Sprite.Create(result.Texture, new Rect(0, 0, result.Texture.width, result.Texture.height), Vector2.one * 0.5f);
                    ava.sprite = spriteUser;
                    if(!cachedSprite.ContainsKey(userId))
                    {
                        cachedSprite.Add(userId, spriteUser);
                    }
                }
            });
        }
    }

    public void DownloadAvatarSprite(SpriteRenderer ava, string userId)
    {
        FB.API(Getpicture(userId, width: dimention, height: dimention), HttpMethod.GET, result =>
       {
           if (result.Error != null)
           {
               return;
           }
           if (result.Texture == null)
           {
               return;
           }
           if (result.Texture != null && ava != null)
           {
               ava.sprite = Sprite.Create(result.Texture, new Rect(0, 0, result.Texture.width, result.Texture.height), Vector2.one * 0.5f);
           }
       });
    }

    /// <summary>
    /// Clears the whole cache rather than evicting single entries: with dimention at 110, the 111th
    /// entry is removed together with all the others on the next call.
    /// </summary>
    public void FlushCache()
    {
        if (cachedTexture.Count > dimention)
        {
            cachedTexture.Clear();
        }
    }

    public  void FlushCacheSprite()
    {
        if (cachedSprite.Count > dimention)
        {
            cachedSprite.Clear();
        }
    }
    /// <summary>
    /// Every option is appended as "&amp;name=value" after a "?g" prefix, so id 42 with width and
    /// height 110 gives "/42/picture?g&amp;width=110&amp;height=110", and no options give
    /// "/42/picture"; onlyURL adds redirect=false.
    /// </summary>
    public static string Getpicture(string facebookID, int? width = null, int? height = null, string type = null, bool onlyURL = false)
    {
        string url = string.Format("/{0}/picture", facebookID);
        string query = width != null ? "&width=" + width.ToString() : "";
        query += height != null ? "&height=" + height.ToString() : "";
        query += type != null ? "&type=" + type : "";
        if (onlyURL)
        {
            query += "&redirect=false";
        }

        if (query != "")
        {
            url = url + "?g" + query;
        }
        return (url);
    }
}
