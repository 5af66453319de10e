/*
 * Shows one friend in a selectable list: Populate sets the name and fetches the profile picture,
 * which is applied as the image texture, and IsChecked reports the checkbox. Downloads from all
 * cells share one static set of pending URLs, which caps how many run at once.
 */
using System;
using System.Collections;
using UnityEngine;

public class FBFriendCell : MonoBehaviour
{
	public FBUser User { get; set; }
	public tk2dSprite Image;
	public tk2dTextMesh Name;
	public tk2dUIToggleButton Checkbox;

	private void Start()
	{
	}

	public bool IsChecked()
	{
		// A cell without a checkbox counts as unchecked.
		if (Checkbox == null) return false;
		return Checkbox.IsOn;
	}
	
	public void Populate(FBUser user)
	{
		if (Name != null && !string.IsNullOrEmpty(user.Name))
		{
			Name.text = user.Name;
		}

		UnityRunner.Instance.StartCoroutine(LoadProfilePic(user.ImageUrl, (t) =>
			{
				if (t == null)
				{
					Debug.LogError("Bad texture from profile pic");
					return;
				}
				
				Renderer r = Image.gameObject.GetComponent<Renderer>();
				r.material.mainTexture = t;
				
				MeshFilter mf = Image.gameObject.GetComponent<MeshFilter>();
				// sharedMesh is the mesh asset used by every object that references it, so
				// resetting its four corner UVs to the full 0 to 1 square changes them all; it
				// makes the whole picture fill the quad.
				Vector2[] uvs = mf.sharedMesh.uv;
				uvs[0] = new Vector2(0, 0);
				uvs[1] = new Vector2(1, 0);
				uvs[2] = new Vector2(0, 1);
				uvs[3] = new Vector2(1, 1);
				mf.sharedMesh.uv = uvs;
			}));
		User = user;
	}
	
	private const int MaxLoadRequests = 6;
	private static System.Collections.Generic.HashSet<string> PendingProfilePictures = new System.Collections.Generic.HashSet<string>();
	
	private IEnumerator LoadProfilePic(string url, Action<Texture2D> callback)
	{
		// Waits frame by frame while six or more distinct URLs are downloading; a failed request
		// hands the callback null, and the URL is still removed afterwards.
		while (PendingProfilePictures.Count >= MaxLoadRequests)
		{
			yield return null;
		}
		
		PendingProfilePictures.Add(url);
		using (WWW www = new WWW(url))
		{
			yield return www;
			
			if (callback != null) callback(string.IsNullOrEmpty(www.error) ? www.texture : null);
		}
		PendingProfilePictures.Remove(url);
	}
	
}
