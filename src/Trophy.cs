/*
 * Holds one trophy's fields as string key/value pairs and converts some of them when read.
 * addProperty overwrites an existing key. Every getter indexes the dictionary directly, so reading
 * a key that was never added throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class Trophy
{
	public enum Achieved
	{
		TRUE,
		FALSE,
		EMPTY
	}
	public enum Difficulty
	{
		BRONZE,
		SILVER,
		GOLD,
		PLATINUM
	}

	private Dictionary<string, string> properties;

	public Trophy ()
	{
		properties = new Dictionary<string, string> ();
	}
	public void addProperty (string key, string value)
	{
		properties[key] = value;
	}
	public string getProperty (string key)
	{
		return properties[key];
	}
	public string getId ()
	{
		return getProperty ("id");
	}
	public string getTitle ()
	{
		return getProperty ("title");
	}
	public string getDescription ()
	{
		return getProperty ("description");
	}
	public Difficulty getDifficulty ()
	{
		// Enum.Parse is case-sensitive here, so the stored text must match a member name exactly.
		// "GOLD" works, while "Gold" throws ArgumentException.
		return (Difficulty)Enum.Parse (typeof (Difficulty), getProperty ("difficulty"));
	}
	public bool isAchieved ()
	{
		// bool.Parse ignores case and surrounding whitespace, so " True " gives true, but "1"
		// throws FormatException.
		return bool.Parse (getProperty ("achieved"));
	}
	public string getImageURL ()
	{
		return getProperty ("image_url");
	}
	
	public override string ToString ()
	{
		StringBuilder sb = new StringBuilder ();
		// Only id and title appear, so this needs just those two keys.
		sb.Append ("Trophy [id=");
		sb.Append (getId ());
		sb.Append (", title=");
		sb.Append (getTitle ());
		sb.Append ("]");
		return sb.ToString ();
	}
}
