/*
 * Stores a user's fields as string key/value pairs. Setters overwrite a fixed key, and getters
 * read it back, parsing type and status into enums. addProperty uses Dictionary.Add, so adding an
 * existing key throws ArgumentException, while the setters overwrite. Every getter indexes
 * directly, so a missing key throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class User
{
	public enum UserType
	{
		USER, // Isn't an admin.
		DEVELOPER, // Developer of the game.
		MODERATOR, // Is a game moderator.
		ADMIN // GameJolt admin.
	}

	public enum UserStatus
	{
		ACTIVE,
		BANNED
	}
	
	private Dictionary<string, string> properties;
		
	public User ()
	{
		properties = new Dictionary<string, string> ();
	}
	public void addProperty (string key, string value)
	{
		properties.Add (key, value);
	}
	public string getProperty (string key)
	{
		return properties[key];
	}
	public void setName (string s)
	{
		properties["username"] = s;
	}
	public void setToken (string s)
	{
		properties["token"] = s;
	}
	public void setType (UserType t)
	{
		// The enum name is stored, so UserType.ADMIN becomes "ADMIN", which getType parses back.
		// setStatus and getStatus round-trip the same way.
		properties["type"] = t.ToString ();
	}
	public void setStatus (UserStatus s)
	{
		properties["status"] = s.ToString ();
	}
	public string getName ()
	{
		return properties["username"];
	}
	public string getToken ()
	{
		return properties["token"];
	}
	public UserType getType ()
	{
		// Case-sensitive parse. A numeric string also parses, so "3" gives ADMIN.
		return (UserType)Enum.Parse (typeof (UserType), properties["type"]);
	}
	public string getAvatarURL ()
	{
		return properties["avatar_url"];
	}
	public UserStatus getStatus ()
	{
		return (UserStatus)Enum.Parse (typeof (UserStatus), properties["status"]);
	}
	public string getDeveloperName ()
	{
		return properties["developer_name"];
	}
	public string getDeveloperWebsite ()
	{
		return properties["developer_website"];
	}
	public string getDeveloperDescription ()
	{
		return properties["developer_description"];
	}
	public override string ToString ()
	{
		StringBuilder sb = new StringBuilder ();
		sb.Append ("User [name=");
		sb.Append (getName ());
		sb.Append (", token=");
		sb.Append (getToken ());
		sb.Append (", type=");
		sb.Append (getType ());
		sb.Append (", avatar_url=");
		sb.Append (getAvatarURL ());
		sb.Append ("]");
		return sb.ToString ();
	}
}
