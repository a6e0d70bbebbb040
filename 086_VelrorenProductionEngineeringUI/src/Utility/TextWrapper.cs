/*
 * Wraps a string into lines that fit a pixel width, measuring with WPF FormattedText in the
 * current culture, left to right. WrapLine returns the string unchanged when it already fits.
 * Otherwise WrapText splits it on single spaces and fills lines greedily, and the lines are joined
 * with a newline after each one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Utility
{
	public static class TextWrapper
	{
		public static FormattedText CreateFormattedText(
			string textToFormat,
			CultureInfo culture,
			FlowDirection flowDirection,
			Typeface typeface,
			double emSize,
			Brush foreground)
		{
			return new FormattedText(textToFormat, culture, flowDirection, typeface, emSize, foreground);
		}

		public static string WrapLine(
			this string str,
			double pixels,
			string fontFamily,
			double emSize)
		{
			var formattedOriginalString = CreateFormattedText(str, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(fontFamily), emSize, Brushes.Black);

			if (formattedOriginalString.Width <= pixels)
			{
				return str;
			}

			var wrappedLines = WrapText(str, pixels, fontFamily, emSize);
			// Each line keeps the trailing space added per word, and the result ends with a
			// newline after the last line.
			var actualLine = wrappedLines.Aggregate(string.Empty, (current, line) => current + line + "\n");

			return actualLine;
		}

		private static List<string> WrapText(string text, double pixels, string fontFamily, double emSize)
		{
			var wordArray = text.Split(new[] { " " }, StringSplitOptions.None);

			var lines = new List<string>();

			var actualLine = new StringBuilder();
			double currentLineWidth = 0;

			foreach (var word in wordArray)
			{
				var formattedWord = CreateFormattedText(
					word,
					CultureInfo.CurrentCulture,
					FlowDirection.LeftToRight,
					new Typeface(fontFamily),
					emSize,
					Brushes.Black);

				var previousLine = actualLine.ToString();

				actualLine.Append(word + " ");
				// The width sum counts only the words, not the spaces appended between them. For
				// example, at 100 pixels with words 40, 40 and 30 wide, the third word brings the
				// sum to 110, so 'w1 w2 ' is stored and the third word starts a new line.
				currentLineWidth += formattedWord.Width;

				// A word wider than pixels on its own still gets its own line; if it is the first
				// word, the stored previous line is empty.
				if (currentLineWidth > pixels)
				{
					lines.Add(previousLine);
					actualLine.Clear();
					actualLine.Append(word + " ");

					currentLineWidth = formattedWord.Width;
				}
			}

			if (actualLine.Length > 0)
			{
				lines.Add(actualLine.ToString());
			}

			return lines;
		}
	}
}
