///////////////////////////////////////////////////////////////////////////////////////////
//	Display.Cs - Shows the command line, the files and the analysis.                     //
///////////////////////////////////////////////////////////////////////////////////////////

using System;
using System.Linq;
using System.Collections.Generic;

namespace CodeAnalysis
{
  /// <summary>
  /// Writes all console output: underlined titles, the raw arguments, the file list and the
  /// parser's collected entries, each line indented by two spaces.
  /// </summary>
  class Display
  {
    public void Title(string title)
    {
      // The underline is one dash per title character.
      Console.Write("\n  {0}\n  {1}\n", title, new String('-', title.Length));
    }

    public void ShowCommandLine(string[] args)
    {
      Console.Write("\n  {0}\n", String.Join(" ", args));
    }

    public void showFiles(List<string> files)
    {
      Console.Write("\n  {0}\n", String.Join("\n  ", files));
    }

    public void DisplaySummary(List<(string owner, string kind, string name)> stack, bool isRelationship)
    {
      // In relationship mode Distinct drops tuples equal in all three fields and the owner, kind
      // and name are printed. Otherwise the owner is skipped and the kind is right-aligned in ten
      // columns.
      foreach (var elem in isRelationship ? stack.Distinct() : stack)
        Console.Write(isRelationship ? "\n  {0} {1} {2}" : "\n  {1,10} {2}", elem.owner, elem.kind, elem.name);
      Console.WriteLine();
    }
  }
}
