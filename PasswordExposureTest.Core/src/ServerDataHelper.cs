/*
 * Converts HTML to plain text. Anchors are rewritten as their text followed by the URL in
 * parentheses. Then runs between tags are collapsed, br tags become newlines, the remaining tags
 * are removed, and entities are decoded. Null or empty input is returned unchanged.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PasswordExposureTest.Core
{
  internal static class ServerDataHelper
  {
    internal static string StripHtmlFromString(string htmlString)
    {
      if (string.IsNullOrEmpty(htmlString))
      {
        return htmlString;
      }

      // Define regular expressions for tags, line breaks, whitespaces etc:
      var lb = new Regex(@"<(br|BR)\s{0,1}\/{0,1}>", RegexOptions.Multiline);
      var tag = new Regex(@"<[^>]*(>|$)", RegexOptions.Multiline);
      // Removes runs of non-word characters, which include whitespace and punctuation, between a
      // closing bracket and the next tag.
      var empty = new Regex(@"(>|$)(\W|\n|\r)+<", RegexOptions.Multiline);

      var text = htmlString;
      // Replace <a href> to Link text (URL)
      text = ProcessAnchors(text);
      text = empty.Replace(text, "><");
      text = lb.Replace(text, Environment.NewLine);
      text = tag.Replace(text, string.Empty);
      // Entities are decoded once the tags are gone, so an encoded '<' stays text.
      return WebUtility.HtmlDecode(text);
    }

    private static string ProcessAnchors(string text)
    {
      StringBuilder output = new StringBuilder();
      var links = text.Split(new string[] { "<a href=\"" }, StringSplitOptions.RemoveEmptyEntries);
      foreach (var link in links)
      {
        output.Append(ProcessLink(link));
      }
      return output.ToString();
    }
    private static string ProcessLink(string chunk)
    {
      if (!chunk.Contains("</a>") || !chunk.Contains("\""))
      {
        return chunk;
      }

      // The URL runs up to the first quote. For example, the chunk x.html">Home</a> more gives the
      // URL x.html and the text Home(x.html) more.
      var url = chunk.Substring(0, chunk.IndexOf("\""));
      var text = chunk.Substring(chunk.IndexOf("\">") + "\">".Length)
          .Replace("</a>", String.Format("({0})", url));

      return text;
    }
  }
}
