// Stand-in for the maker's DorviVoUpdater.exe: downloads the new version into the working folder.
// Arguments: <url of the new version> <app name> <size>
using System;
using System.IO;
using System.Net;

namespace DorviVoUpdater
{
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.WriteLine("Usage: DorviVoUpdater <url> <app name> <size>");
				return 2;
			}

			string sUrl = args[0];
			string sSize = args[2];
			string sFile = "";

			try
			{
				Uri uri = new Uri(sUrl);
				sFile = Path.GetFileName(uri.AbsolutePath);
				if (sFile == "")
				{
					sFile = args[1];
				}

				WebClient client = new WebClient();
				client.DownloadFile(uri, sFile);
			}
			catch (Exception e)
			{
				Console.WriteLine("Download failed: " + e.Message);
				return 1;
			}

			long lLength = new FileInfo(sFile).Length;
			if (lLength.ToString() != sSize)
			{
				Console.WriteLine("Size mismatch: " + sFile + " is " + lLength + " bytes, expected " + sSize);
				return 1;
			}

			Console.WriteLine("Saved " + sFile + " (" + lLength + " bytes)");
			return 0;
		}
	}
}
