using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace IGSS
{
    /// <summary>
    /// Manages a set of command-line arguments. Lets you get parameters that were set by
    /// the user on a command line.
    /// </summary>
    /// <remarks>
    /// The only command line parameter syntax supported (by default) is the following:
    /// the parameter name preceded by a slash (/) or with no slash at all and the parameter
    /// value separated from the parameter name by a colon (:) or an equals signs (=)
    /// </remarks>
    public class Arguments
    {
        #region Command-Line Option Parameters
        public const string MASTER_PARAMETER_TEXT    = "-master";
        public const string DESIGN_PARAMETER_TEXT    = "-design";
        public const string RUNTIME_PARAMETER_TEXT   = "-runtime";
        public const string AUTO_PARAMETER_TEXT      = "-auto";
        public const string NEW_PARAMETER_TEXT       = "-new";
        public const string RENAME_PARAMETER_TEXT    = "-rename";
        public const string DEBUG_PARAMETER_TEXT     = "-debug";
        public const string DBG_PARAMETER_TEXT       = "-dbg";
        public const string CENTER_PARAMETER_TEXT    = "-center:{0};{1}";
        public const string WIZARD_PARAMETER_TEXT    = "-wizard";
        public const string READONLY_PARAMETER_TEXT  = "-readonly";
        public const string FILE_PARAMETER_TEXT      = "file{0}";

        #endregion

        /// <summary>
        /// Holds the command-line arguments that were given on the command-line.
        /// </summary>
        public string[] Args;

        #region Private Attributes
        /// <summary>
        /// Holds the command-line arguments as key-value pairs (i.e. parameter name
        /// and supplied value).
        /// </summary>
        private StringDictionary Parameters;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor. Pass the command-line arguments with which the application was started to it.
        /// </summary>
        /// <param name="Args">
        /// Use the arguments given to the main method (the Main(string[] Args) entry point method).
        /// </param>
        public Arguments(string[] Args)
        {
            this.Args = Args;
            Parameters = new StringDictionary();

            // Splits on a leading -, -- or /, and on the first = or :, with at most 3 parts. For
            // example, "/a:b" gives "", "a", "b".
            Regex Splitter    = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips one leading and one trailing quote, which may be ' or ".
            Regex Remover     = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            string[] Parts;
            int noUnnamed = 1;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples:
            // -param1 value1 --param2 /param3:"Test-:-work"
            //   /param4=happy -param5 '--=nice=--'
            foreach(string Txt in Args)
            {
                // Every argument starting with - or / counts as a switch, so negative numbers
                // cannot be given as values after a space.
                string txt = Txt.Trim();

                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:)
                if (txt.StartsWith("-") || txt.StartsWith("/"))
                {
                    Parts = Splitter.Split(txt,3);
                    switch(Parts.Length)
                    {
                        // found a value (for the last parameter found (space separator))
                        // ----------------------------------------------------
                        case 1 :
                            if (Parameter != null)
                            {
                                // For every named parameter, the first value seen wins and later
                                // duplicates are ignored.
                                if (!Parameters.ContainsKey(Parameter))
                                {
                                    Parts[0] = Remover.Replace(Parts[0],"$1");
                                    Parameters.Add(Parameter,Parts[0]);
                                }
                                Parameter = null;
                            }
                            // else Error: no parameter waiting for a value (skipped)
                            break;

                        // found just a parameter
                        // ----------------------------------------------------
                        case 2:
                            // the last parameter is still waiting.
                            // with no value, set it to true.
                            if (Parameter != null)
                            {
                                if (!Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter,"true");
                            }
                            // The name is kept without its prefix, so lookups must strip it too.
                            Parameter = Parts[1];
                            break;

                        // found a parameter with value
                        // ----------------------------------------------------
                        case 3:
                            // the last parameter is still waiting. with no value, set it to true.
                            if (Parameter != null)
                            {
                                if (!Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter,"true");
                            }

                            Parameter = Parts[1];

                            // remove possible enclosing characters (",')
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[2] = Remover.Replace(Parts[2],"$1");
                                Parameters.Add(Parameter,Parts[2]);
                            }
                            Parameter = null;
                            break;
                    }
                }

                // found a value for the last parameter found (space separator); it is taken as
                // given, without its enclosing quotes, so a trailing newline stays
                else if (Parameter != null)
                {
                    if (!Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter,Remover.Replace(Txt,"$1"));
                    Parameter = null;
                }

                // extracts unnamed parameters of the form file=<???>
                else
                {
                    // Plain arguments become file1, file2 and so on. StringDictionary keys ignore
                    // case.
                    string keyName = string.Format(FILE_PARAMETER_TEXT,noUnnamed);
                    Parameters.Add(keyName,txt);
                    noUnnamed++;
                }
            }
            // in case a parameter is still waiting
            if (Parameter != null)
            {
                if (!Parameters.ContainsKey(Parameter)) Parameters.Add(Parameter,"true");
            }
        }
        #endregion

        #region Param
        /// <summary>
        /// Retrieve a parameter value if it exists
        /// </summary>
        /// <param name="Param"> Name of the parameter which should be looked for.
        /// The name can be preceeded by one slash or dash.</param>
        /// <returns>
        /// Value of the specified command line parameter. A return value of null
        /// means that no parameter with the given name was specified on the command-line.
        /// </returns>
        public string this[string Param]
        {
            get
            {
                // Strips only one leading character, so a name given as "--x" is looked up as "-x"
                // and is not found.
                if (StringUtils.FirstChar(Param) == '-') Param = StringUtils.RemoveLeft(Param,1);
                else
                if (StringUtils.FirstChar(Param) == '/') Param = StringUtils.RemoveLeft(Param,1);

                return (Parameters[Param]);
            }
        }
        #endregion

        #region Parameter Checks
        // true if any of the given parameters was set as a switch
        public bool parameterFound(params string[] paramList)
        {
            for (int i = 0; i < paramList.Length; i++)
            {
                // Only switches with no value, stored as "true", or with an explicit value of true
                // count as found.
                if (this[paramList[i]] != null && StringUtils.IsEqualTo(this[paramList[i]],"true",true))
                    return true;
            }
            return false;
        }

        public bool masterParameterFound()
        {
            bool found = parameterFound(MASTER_PARAMETER_TEXT);
            return found;
        }
        public bool designParameterFound()
        {
            bool found = parameterFound(DESIGN_PARAMETER_TEXT);
            return found;
        }
        public bool runtimeParameterFound()
        {
            bool found = parameterFound(RUNTIME_PARAMETER_TEXT);
            return found;
        }
        public bool autoParameterFound()
        {
            bool found = parameterFound(AUTO_PARAMETER_TEXT);
            return found;
        }
        public bool newParameterFound()
        {
            bool found = parameterFound(NEW_PARAMETER_TEXT);
            return found;
        }
        public bool renameParameterFound()
        {
            bool found = parameterFound(RENAME_PARAMETER_TEXT);
            return found;
        }
        public bool debugParameterFound()
        {
            bool found = parameterFound(DEBUG_PARAMETER_TEXT,DBG_PARAMETER_TEXT);
            return found;
        }
        public bool wizardParameterFound()
        {
            bool found = parameterFound(WIZARD_PARAMETER_TEXT);
            return found;
        }
        public bool readonlyParameterFound()
        {
            bool found = parameterFound(READONLY_PARAMETER_TEXT);
            return found;
        }
        #endregion

        #region File Parameters
        // returns the first unnamed (file) parameter matching the extension filter; null if none
        public string getFileParameter(string extensionFilter)
        {
            // Stops at the first missing fileN key, so the numbering must have no gaps.
            for (int fileNo = 1; fileNo < 999; fileNo++)
            {
                string keyName = string.Format(FILE_PARAMETER_TEXT,fileNo);
                if (!Parameters.ContainsKey(keyName))
                    return null;

                string fileName = Parameters[keyName];
                // Single quotes are trimmed first, so a name wrapped in " then ' keeps its outer
                // quotes.
                fileName = fileName.Trim('\'');
                fileName = fileName.Trim('"');

                if (extensionFilter == null || StringUtils.IsEmpty(extensionFilter))
                    return fileName;

                try
                {
                    // GetExtension returns the extension with its dot, so the filter must include
                    // the dot, as in ".txt".
                    string extension = System.IO.Path.GetExtension(fileName);
                    if (StringUtils.IsEqualTo(extension,extensionFilter,true))
                        return fileName;
                }
                catch
                {
                }
            }
            return null;
        }
        #endregion
    }
}
