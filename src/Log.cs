/*
 * Static logging helper that wraps UnityEngine.Debug. Every message passes through TextProcessing.
 * When enabled, that step saves the message to a file, trims it to 160 characters, keeps a short
 * rolling text buffer in textFromLogConsole, and wraps the text in rich-text tags before it
 * reaches the Unity console. File output goes to a logs folder beside the project data on desktop
 * and to the persistent data path on Android and iOS.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Log
{
	public static string textFromFile = null;
	public static string textFromLogConsole = "";
	/// <summary>
	/// Begins above maxConsoleLogMessage so that the first buffered message replaces the buffer
	/// instead of appending to it.
	/// </summary>
	public static int consoleLogMessageCount = 10;
	public static bool isTrimEnable = true;
	static private int maxConsoleLogMessage = 10;
	public static bool isLogEnadle = true;
	public static bool isSaveToFileEnable = false;
	public static bool isSaveToLogConsoleEnable = false;

	//Text Processing
	private static string TextProcessing(string textIn, params string[] tags)
	{
		if (!isLogEnadle)
			return null;

		// The untrimmed text is what gets saved; trimming only affects the console output and the
		// buffer.
		if(isSaveToFileEnable)
			SaveLog(textIn);

		string textOut = string.Empty;
		if(isTrimEnable)
		{
			if(textIn.Length > 160)
				textOut = textIn.Substring(0, 160);
			else
				textOut = textIn;
		}
		else
			textOut = textIn;

		if (isSaveToLogConsoleEnable)
		{
			consoleLogMessageCount++;
			// The counter runs 0 to 10 between resets. That means one message starts the buffer,
			// ten more are appended, and the eleventh after the reset starts a new one.
			if(consoleLogMessageCount > maxConsoleLogMessage)
			{
				textFromLogConsole = textOut;
				consoleLogMessageCount = 0;
			}
			else
				textFromLogConsole += "\n" + textOut;
		}

		if(tags.Length > 0)
		{
			for(int n = 0; n < tags.Length; n++)
			{
				// A tag such as "color=red" becomes <color=red>text</color>. Tags are applied in
				// order, so later tags wrap the earlier ones.
				if(tags[n].Contains("="))
				{
					string[] tagParameter = tags[n].Split(new char[]{'='});
					textOut = "<" + tagParameter[0] + "=" + tagParameter[1] + ">"+ textOut + "</" + tagParameter[0] + ">";
				}
				else
					textOut = "<" + tags[n] + ">"+ textOut + "</" + tags[n] + ">";
			}
		}

		return textOut;
	}


	//Logging in the Unity Console
	public static void Write(string textIn, params string[] tags)
	{
		if(!isLogEnadle)
			return;

		Debug.Log (TextProcessing(textIn, tags));


	}

	public static void Error(string text)
	{
		if(!isLogEnadle)
			return;

		// The stack trace is appended after processing, so it is never trimmed or tagged.
		Debug.LogError(TextProcessing (text) +
			" Stack:" + Environment.StackTrace);
	}

	public static void Warning(string text)
	{
		if(!isLogEnadle)
			return;

		Debug.LogWarning(TextProcessing(text));
	}

	//Logging in any document File in the Documents File
	//When we record any file again, the old file is read, and then replaced by the merger readable and writable files.
	public static void SaveLog(string text, string filename = "LOG.txt")
	{
		string path = pathForDocumentsFile(filename);
		Directory.CreateDirectory(Path.GetDirectoryName(path));

		// Custom file names reread the whole file on every call. The default LOG.txt keeps its
		// content cached in textFromFile and rewrites the file from that cache.
		if(filename != "LOG.txt")
		{
			string dest = string.Empty;

			dest = readStringFromFile (path);
			dest += ("\n" + text);
			File.WriteAllText(path, dest);
		}
		else
		{
			// textFromFile starts null, so the first call reads the existing file and appends to it.
			if (textFromFile == null)
			{
				if (File.Exists(path))
					textFromFile = readStringFromFile (path) + "\n" + text;
				else
					textFromFile = text;
			}
			else
				textFromFile += ("\n" + text);

			File.WriteAllText(path, textFromFile);
		}
	}

	public static string pathForDocumentsFile(string filename)
	{
		// On mobile the filename argument is not used; the path always ends in LOG.txt.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return Application.persistentDataPath+"/LOG.txt";
		}
		else
		{
			string path = Application.dataPath;
			// Drops the last path segment of Application.dataPath, so logs land in a "logs" folder
			// next to it.
			path = path.Substring(0, path.LastIndexOf('/'));
			path += "/logs";
			return Path.Combine(path, filename);
		}
	}


	private static string readStringFromFile(string filename)
	{
		string path = pathForDocumentsFile(filename);
		if (File.Exists(path))
		{
			FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
			StreamReader textStream = new StreamReader(file);
			string textFromFile = string.Empty;
			textFromFile = textStream.ReadToEnd ();
			textStream.Close();
			file.Close ();
			return textFromFile;
		}
		else
		{           
			File.WriteAllText(filename, "");
			return readStringFromFile (filename);
		}
	}
}
