/*
 * Holds two static string lists that any code in the process can share.
 */
using System.Collections.Generic;

public static class UpdateModelDataExchange {
	public static List<string> updateFileDownloadURLs = new List<string>();
	public static List<string> downloadFilePaths = new List<string>();
}
