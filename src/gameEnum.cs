/// <summary>
/// The PlayerPrefs keys.
/// </summary>
public class gameEnum {
	/// <summary>
	/// Each key's text equals its constant's name, so the prefs command lists them as written here;
	/// car0 to car8 give one key per car number, followed by coin, free-reward, play-count,
	/// completion and rate keys.
	/// </summary>
	public const string car0 = "car0";
	public const string car1 = "car1";
	public const string car2 = "car2";
	public const string car3 = "car3";
	public const string car4 = "car4";
	public const string car5 = "car5";
	public const string car6 = "car6";
	public const string car7 = "car7";
	public const string car8 = "car8";
	public const string TotalCoins = "TotalCoins";
	public const string likedFree = "likedFree";
	public const string SharedFree = "SharedFree";
	public const string DownloadedFree = "DownloadedFree";
	public const string Noofplays = "Noofplays";
	public const string lvlCompletecount = "lvlCompletecount";
	public const string rate = "rate";
}
