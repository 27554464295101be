/*
 * Stores two user-scoped values in the application's Settings.Default store: a counter, and a map
 * from dialog text to a remembered dialog answer. The map is kept as a StringCollection of
 * "ACTION:key" entries. Both setters save to disk at once, so callers need no separate save step.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Model.Settings
{
	public static class UserSettings
	{
		public static int Counter
		{
			get
			{
				return MiroviaCommon.Properties.Settings.Default.Counter;
			}
			set
			{
				MiroviaCommon.Properties.Settings.Default.Counter = value;
				// Saved on every assignment, so each change is written to disk at once.
				MiroviaCommon.Properties.Settings.Default.Save();
			}
		}

		public static SDialogResult GetDialogFixedActionMap(string key)
		{
			// CR and LF are stripped in both the getter and the setter, so multi-line dialog text
			// gives the same single-line key on both sides.
			key = key.Replace("\r", "");
			key = key.Replace("\n", "");

			StringCollection collection = MiroviaCommon.Properties.Settings.Default.DialogFixedActionMap;
			if (collection == null)
			{
				collection = new StringCollection();
			}

			string action = "NONE";
			for (int i = 0; i < collection.Count; i++)
			{
				string saveDatum = collection[i];
				int first = saveDatum.IndexOf(':');
				// The split is at the first colon, so the key may itself contain colons; the
				// action word never does. If several entries match, the last one wins.
				string saveKey = saveDatum.Substring(first + 1);
				if (saveKey == key)
				{
					action = saveDatum.Substring(0, first);
				}
			}

			switch (action.ToUpper())
			{
				case "OK":
					return SDialogResult.OK;
				case "CANCEL":
					return SDialogResult.Cancel;
				case "ALTERNATE":
					return SDialogResult.Alternate;
			}
			// Unrecognised words, including the stored "NONE", fall through to None.
			return SDialogResult.None;
		}

		public static void SetDialogFixedActionMap(string key, SDialogResult dialogResult)
		{
			key = key.Replace("\r", "");
			key = key.Replace("\n", "");

			StringCollection collection = MiroviaCommon.Properties.Settings.Default.DialogFixedActionMap;
			if (collection == null)
			{
				collection = new StringCollection();
			}
			else
			{
				for (int i = 0; i < collection.Count; i++)
				{
					string saveDatum = collection[i];
					int first = saveDatum.IndexOf(':');
					string saveKey = saveDatum.Substring(first + 1);
					if (saveKey == key)
					{
						collection.RemoveAt(i);
					}
				}
			}

			string action = "NONE";
			if (dialogResult == SDialogResult.OK)
			{
				action = "OK";
			}
			else if (dialogResult == SDialogResult.Cancel)
			{
				action = "CANCEL";
			}
			else if (dialogResult == SDialogResult.Alternate)
			{
				action = "ALTERNATE";
			}

			// None and any other value are stored as "NONE:key", which the getter reads back as
			// None.
			collection.Add(action + ":" + key);

			// Assigned back because a null setting was replaced by a new collection above.
			MiroviaCommon.Properties.Settings.Default.DialogFixedActionMap = collection;
			MiroviaCommon.Properties.Settings.Default.Save();
		}
	}
}
