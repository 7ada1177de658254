///////////////////////////////////////////////////////////////////////////////////////////
//	Parser.Cs - Finds the types, functions and relationships in C# text.                 //
///////////////////////////////////////////////////////////////////////////////////////////

using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CodeAnalysis
{
  /// <summary>
  /// Turns C# text into (owner, kind, name) entries. ConfigParser must build a Parser before Attach
  /// feeds it a file. Callers then alternate next and parse. Parser strips noise, cuts text into
  /// pieces ending at ';', '{' or '}', and keeps enclosing names on a stack.
  /// </summary>
  class ConfigParser
  {
    Parser parser;

    public Parser buildParser(bool isRelationship)
    {
      parser = new Parser(isRelationship);
      return parser;
    }

    public bool Attach(string file)
    {
      try
      {
        // Any exception, including an unreadable file or no earlier buildParser call, gives false.
        parser.open(File.ReadAllText(file));
        return true;
      }
      catch
      {
        return false;
      }
    }
  }

  class Parser
  {
    /// <summary>
    /// Removes comments, preprocessor lines and string and char literals, so braces or semicolons
    /// inside them cannot split pieces.
    /// </summary>
    static Regex noise = new Regex(@"//[^\n]*|/\*[\s\S]*?\*/|#[^\n]*|@""(?:[^""]|"""")*""|""(?:\\.|[^""\\\n])*""|'(?:\\.|[^'\\\n])*'");
    /// <summary>
    /// Group 3 holds any base list, e.g. ": B, C " for "class A : B, C {".
    /// </summary>
    static Regex typeRule = new Regex(@"\b(namespace|class|struct|interface|enum)\s+([\w.]+)[^:{]*(:[^{]*)?");
    static Regex funcRule = new Regex(@"^(?:[\w<>\[\](),.?]+\s+)*(?!(?:if|for|foreach|while|switch|catch|using|lock)\b)(?<!\bnew\s+)(\w+)\s*(?:<[^()]*>)?\s*\(((?:[^()]|\([^()]*\))*)\)\s*(?::\s*\w+\s*\([^()]*\)\s*)?\{$");
    /// <summary>
    /// Only names starting with a capital letter count, so "int x" yields nothing and
    /// "List&lt;int&gt; l" yields List.
    /// </summary>
    static Regex typeName = new Regex(@"^[\s:]*(?:(?:ref|out|in|params|this|new)\s+)?([A-Z]\w*)");
    bool relationships;
    List<string> semis = new();
    /// <summary>
    /// Starts at -1 so the first next() selects piece 0.
    /// </summary>
    int index = -1;
    Stack<string> scopes = new();
    List<(string owner, string kind, string name)> displayStack = new();

    public Parser(bool isRelationship)
    {
      relationships = isRelationship;
    }
    //----< drop comments and literals, split at ';', '{' and '}' >----

    public void open(string text)
    {
      // Trailing text with no terminator is dropped.
      foreach (Match m in Regex.Matches(noise.Replace(text, " "), @"[^;{}]*[;{}]"))
        semis.Add(m.Value.Trim());
    }

    public bool next()
    {
      return ++index < semis.Count;
    }
    //----< apply the rules to the current semi-expression >----

    public void parse()
    {
      string semi = semis[index];
      string owner = scopes.Count > 0 ? scopes.Peek() : "";
      Match type = typeRule.Match(semi);
      Match func = funcRule.Match(semi);
      if (type.Success)
      {
        owner = type.Groups[2].Value;
        declare(type.Groups[1].Value, owner);
        // With no base list, Split returns one empty string, which typeName rejects.
        foreach (string name in type.Groups[3].Value.Split(','))
          relate(owner, "inherits", name);
      }
      else if (func.Success)
      {
        declare("function", func.Groups[1].Value);
        foreach (string name in func.Groups[2].Value.Split(','))
          relate(owner, "uses", name);
      }
      // "new Widget(" gives "new Widget", and typeName skips "new" to record Widget.
      foreach (Match m in Regex.Matches(semi, @"\bnew\s+\w+"))
        relate(owner, "aggregates", m.Value);
      // Every brace is pushed, function bodies included, so each '}' pops its own match.
      if (semi.EndsWith("{"))
        scopes.Push(owner);
      else if (semi.EndsWith("}") && scopes.Count > 0)
        scopes.Pop();
    }

    void declare(string kind, string name)
    {
      // Declarations are kept only outside relationship mode.
      if (!relationships)
        displayStack.Add(("", kind, name));
    }

    void relate(string owner, string kind, string text)
    {
      Match type = typeName.Match(text);
      // Links are kept only in relationship mode and only inside a named scope.
      if (relationships && owner != "" && type.Success)
        displayStack.Add((owner, kind, type.Groups[1].Value));
    }

    public List<(string owner, string kind, string name)> getDisplayStack()
    {
      return displayStack;
    }

    public void quit()
    {
      // Only the pieces are cleared; index and the collected entries stay.
      semis.Clear();
    }
  }
}
