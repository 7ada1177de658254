///////////////////////////////////////////////////////////////////////////////////////////
//	CodeAnalyzer.Cs - Top level routine.                                                 //
//	Ver 1.3                                                                              //
///////////////////////////////////////////////////////////////////////////////////////////
/*
 *  Package Operations
 *  ------------------
 *  This package is the Top level application.
 *  It performs the following tasks:
 *  - It collects filename commandline arguments in its Main.
 *  - It provides an Analysis function that
 *    - configures code analysis using a ConfigParser
 *    - It executes the parser
 *  - It calls function DisplaySummary that is defined in the Display package
 */

using System;
using System.Linq;
using System.Collections.Generic;

namespace CodeAnalysis
{
  class CodeAnalyzer
  {

    /// <summary>
    /// One shared Display serves both Main and doAnalysis.
    /// </summary>
    static Display dp = new Display();
    //----< Analyze files >----------------------------------------------

    private static void doAnalysis(List<string> files, bool isRelationshipAnalyzer)
    {
      /*--( exercise analyzer )-*/
      // Files are processed strictly in order; an exception from one file is caught inside the
      // loop, so the files after it are still analyzed.
      foreach (object file in files)
      {
        try
        {
          Console.Write("\nProcessing file {0}\n", file as String);

          // A new ConfigParser and Parser per file keep each file's results separate.
          ConfigParser configure = new ConfigParser();
          Parser parser = configure.buildParser(isRelationshipAnalyzer);
          
          bool succeeded = configure.Attach(file as String);
          if (!succeeded)
          {
            Console.Write("\nCan't open {0}\n\n", file);
            continue;
          }
          // next() and parse() alternate until the input is used up, and only then is the summary
          // stack complete for display.
          while (parser.next())
            parser.parse();
          dp.DisplaySummary(parser.getDisplayStack(),isRelationshipAnalyzer);
          parser.quit();
        }
        catch (Exception ex)
        {
          Console.Write("\n\n  {0}\n", ex.Message);
        }
      }
    }
    //----< entry point >------------------------------------------------


    static void Main(string[] args)
    {

      //get commandline from command-line processing package
      CommandLineProcessing processor = new CommandLineProcessing();
      dp.Title("commandline input");
      dp.ShowCommandLine(args);
      processor.ProcessCommandline(args);
      dp.Title("files to be searched");
      List<String> returnList = processor.extractFiles();
      dp.showFiles(returnList);

      // Collect AST and display type analysis.

      dp.Title("Type and Function Analysis");
      // The "/R" option switches from type and function analysis to relationship analysis.
      doAnalysis(returnList, processor.inputHasOption("/R"));
    }
  }
}
