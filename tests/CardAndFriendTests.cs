/*
 * Checks that each Flip press turns the card over, and that a friend cell shows the friend's name,
 * picture and checkbox. Each test builds its objects directly and advances frames with Host.Run.
 * The picture test writes a small file and passes its file URI, while the failure test points at a
 * path that does not exist and searches what the cell writes to the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardAndFriendTests
{
	[Fact]
	public void FlipButtonTurnsTheCardOverEachPress()
	{
		PlayingCard card = new GameObject("Card").AddComponent<PlayingCard>();
		card.Front = new GameObject("Front");
		card.Back = new GameObject("Back");
		new GameObject("CardTest").AddComponent<CardTest>().Card = card;
		// Before any press the card lies face down with its back showing.
		Host.Run(0.1f);
		Assert.False(card.FaceUp);
		Assert.True(card.Back.activeSelf);

		Host.Press("Flip");
		// FlipTo narrows the card to zero width, then tweens back to the scale it saved first.
		// After 5.3 s the x scale is therefore 1 again.
		Host.Run(5.3f);
		Assert.True(card.FaceUp);
		Assert.True(card.Front.activeSelf);
		Assert.False(card.Back.activeSelf);
		Assert.Equal(1f, card.transform.localScale.x);

		Host.Press("Flip");
		Host.Run(5.3f);
		Assert.False(card.FaceUp);
		Assert.True(card.Back.activeSelf);
	}

	private static FBFriendCell NewCell()
	{
		FBFriendCell cell = new GameObject("FriendCell").AddComponent<FBFriendCell>();
		cell.Image = new GameObject("Picture").AddComponent<tk2dSprite>();
		cell.Name = new GameObject("Name").AddComponent<tk2dTextMesh>();
		cell.Checkbox = new GameObject("CheckBox").AddComponent<tk2dUIToggleButton>();
		return cell;
	}

	[Fact]
	public void PopulateShowsTheFriendsNameAndPicture()
	{
		string picture = Path.GetTempFileName();
		File.WriteAllBytes(picture, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
		FBFriendCell cell = NewCell();
		FBUser friend = new FBUser { Name = "Ada", ImageUrl = new Uri(picture).AbsoluteUri };
		cell.Populate(friend);
		Host.Run(0.1f);
		Assert.Equal("Ada", cell.Name.text);
		Assert.Same(friend, cell.User);
		Assert.NotNull(cell.Image.GetComponent<Renderer>().material.mainTexture);
		Vector2[] uv = cell.Image.GetComponent<MeshFilter>().sharedMesh.uv;
		// A loaded picture stretches across the whole quad: corners (0,0), (1,0), (0,1) and (1,1)
		// replace the four zero UVs that the sprite starts with.
		Assert.Equal(new[] { 0f, 0f, 1f, 0f, 0f, 1f, 1f, 1f }, uv.SelectMany(v => new[] { v.x, v.y }));

		Assert.False(cell.IsChecked());
		// IsChecked follows the checkbox's IsOn.
		cell.Checkbox.IsOn = true;
		Assert.True(cell.IsChecked());
	}

	[Fact]
	public void ABadPictureIsLoggedAndLeavesTheSprite()
	{
		StringWriter log = new StringWriter();
		// The console is redirected so that what the cell logs can be searched.
		Console.SetOut(log);
		FBFriendCell cell = NewCell();
		cell.Populate(new FBUser { Name = "Bob", ImageUrl = "file:///nonexistent/bob.png" });
		Host.Run(0.1f);
		Assert.Contains("Bad texture from profile pic", log.ToString());
		Assert.Null(cell.Image.GetComponent<Renderer>().material.mainTexture);
		// A failed load leaves the texture unset and the UVs at the zeros set in Awake.
		Assert.Equal(new Vector2[4], cell.Image.GetComponent<MeshFilter>().sharedMesh.uv);
	}
}
