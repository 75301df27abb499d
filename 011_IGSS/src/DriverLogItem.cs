/*
 * Parses driver log lines into one entry, advancing the caller's shared index past every line it
 * consumes. A line with date and time separators at fixed positions gives the timestamp, level,
 * process and thread ids. Following untimestamped non-blank lines are added to its text.
 */
using System;
using System.Globalization;

namespace IGSS
{
	// the item in the queue for the driver log reader
	public class DriverLogItem
	{
		public int index;

		public DateTime? timeutc;
		public int level;
		public uint processid;
		public uint threadid;
		public string[] text;

		public DriverLogItem()
		{
		}

		bool lineHasTimestampAndAll(string textLine)
		{
			// Only the separator positions are checked, not the digits, so ParseExact can still
			// throw.
			if(textLine.Length < 23)
				return false;

			if(textLine[4] != '/')
				return false;
			if(textLine[7] != '/')
				return false;
			if(textLine[10] != ' ')
				return false;
			if(textLine[13] != ':')
				return false;
			if(textLine[16] != ':')
				return false;
			if(textLine[19] != ':')
				return false;

			return true;
		}

		public bool parseTextLines(string[] textArr, ref int textIndex)
		{
			string s;

			while (textIndex < textArr.Length)
			{
				if(textArr[textIndex].Trim().Length != 0)
					break;
				++textIndex;
			}

			if (textIndex >= textArr.Length)
				return false;

			s = textArr[textIndex];

			if(!lineHasTimestampAndAll(s))
			{
				// An unrecognised line becomes a one-line entry with level -1.
				this.timeutc = null;
				this.level = -1;
				this.processid = 0;
				this.threadid = 0;
				this.text = new string[1];
				this.text[0] = s.Trim();
				++textIndex;
				return true;
			}
			try
			{

				string sTimestamp = s.Substring(0, 23);
				timeutc = DateTime.ParseExact(sTimestamp, "yyyy/MM/dd HH:mm:ss:fff", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);

				// Each field is taken to end one space on. For "3 120 44 msg" from 24, the process
				// id starts at 26, the thread id at 30, and the text at 32.
				int xPos = 24;
				string nextfield = StringUtils.SubStringToSpace(s, xPos);
				this.level = StringUtils.ToInt32Def(nextfield, 0);
				// Negative levels are clamped to 0, so -1 only marks untimestamped entries.
				if(this.level < 0)
					this.level = 0;

				xPos += nextfield.Length+1;
				nextfield = StringUtils.SubStringToSpace(s, xPos);
				this.processid = StringUtils.ToUInt32Def(nextfield, 0);

				xPos += nextfield.Length + 1;
				nextfield = StringUtils.SubStringToSpace(s, xPos);
				this.threadid = StringUtils.ToUInt32Def(nextfield, 0);

				this.text = new string[1];
				this.text[0] = s.Substring(xPos + nextfield.Length).Trim();
				++textIndex;
				// Stops at the next timestamped line, leaving it for the next call; blank lines
				// are consumed but dropped.
				while(textIndex < textArr.Length)
				{
					if(lineHasTimestampAndAll(textArr[textIndex]))
						break;
					s = textArr[textIndex].Trim();
					++textIndex;
					if(s.Length > 0)
					{
						Array.Resize(ref this.text, this.text.Length+1);
						this.text[this.text.Length - 1] = s;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

	}

}
