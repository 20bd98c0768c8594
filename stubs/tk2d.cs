// Stand-in for 2D Toolkit, the sprite renderer: the art is missing, so every sprite is a blank
// placeholder that keeps its colour and the name of the sprite it shows. A button sends its
// message when its object is tapped, and an animator prints the clip that plays or stops.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	internal readonly List<string> names = new List<string>();

	/// <summary>Each name gets an id the first time it is asked for, the same one each time.</summary>
	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public string spriteName;

	public void SetSprite(int spriteId)
	{
		spriteName = Collection.names[spriteId];
	}
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionUp;
	/// <summary>Handed to the ActionUp handler where it takes an int.</summary>
	public int argument;

	void OnMouseUp()
	{
		targetObject.SendMessage(ActionUp, argument);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	/// <summary>The clip that plays, null when none does.</summary>
	public string clip;

	public void Play()
	{
		Play("default");
	}

	public void Play(string name)
	{
		clip = name;
		Console.WriteLine(gameObject.name + " plays clip " + name);
	}

	public void Stop()
	{
		if (clip != null) Console.WriteLine(gameObject.name + " stops clip " + clip);
		clip = null;
	}
}
