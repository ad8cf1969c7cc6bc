/*
 * Shared settings: bundle version, download address, messages shown for interrupted downloads or
 * full storage, and writable statics for data path, path separator and debug flag.
 */
using UnityEngine;

public class Constants
{
	public const double BUNDLE_VERSION = 1;

	public const string VERSION_URI =  "http://content.example/version.zip";
		
	public const string ERROR_INTERNET = "Download error - internet connection was interrupted. We recommend to use a Wi-Fi connection for content download.";
	
	public const string ERROR_SPACE = "There is not enough available space on a drive. Please make some space available to continue.";

    public static string APPLICATION_DATA_PATH = string.Empty;

    public static string DELIMER = "/";

    public static bool DEBUG = false;
}
