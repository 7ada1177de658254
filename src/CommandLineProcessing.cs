///////////////////////////////////////////////////////////////////////////////////////////
//	CommandLineProcessing.Cs - Splits the command line into options and files.           //
///////////////////////////////////////////////////////////////////////////////////////////

using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CodeAnalysis
{
  /// <summary>
  /// Sorts each command-line argument into either an options list or a files list; callers query
  /// both lists after ProcessCommandline has run.
  /// </summary>
  class CommandLineProcessing
  {
    List<string> files = new();
    List<string> options = new();

    public void ProcessCommandline(string[] args)
    {
      // An argument is an option only if it is a slash plus one ASCII letter, so "/R" is an option
      // and "/RR" or "-R" is a file.
      foreach (string arg in args)
        (Regex.IsMatch(arg, "^/[A-Za-z]$") ? options : files).Add(arg);
    }

    public List<string> extractFiles()
    {
      return files;
    }

    /// <summary>
    /// The lookup is exact and case-sensitive, so "/r" does not find "/R".
    /// </summary>
    public bool inputHasOption(string option)
    {
      return options.Contains(option);
    }
  }
}
