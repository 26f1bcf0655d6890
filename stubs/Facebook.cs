// Stand-in for the Facebook sign-in SDK: logged out until a host or test logs in.
public static class FB
{
	public static bool IsLoggedIn;
	public static string UserId = string.Empty;
}

public static class Util
{
	/// <summary>The address of that user's profile picture.</summary>
	public static string GetPictureURL(string id, int? width, int? height, string type)
	{
		string size = (width == null ? string.Empty : "&width=" + width) + (height == null ? string.Empty : "&height=" + height);
		return "https://graph.facebook.com/" + id + "/picture?type=" + (type ?? "square") + size;
	}
}
