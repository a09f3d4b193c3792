using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CommandLine.Utility
{
    /// <summary>
    /// Command-line switches: /k:v, /k v, -k, --k=v and /k=v, values optionally in quotes. A switch
    /// given without a value reads "true"; one not given reads null. Other arguments are left to
    /// the caller.
    /// </summary>
    public class Arguments
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public Arguments(string[] args)
        {
            Regex switchPattern = new Regex(@"^(?:--|-|/)(\w+)(?:[:=](.*))?$", RegexOptions.Singleline);
            string waiting = null;
            foreach (string arg in args)
            {
                Match match = switchPattern.Match(arg);
                if (match.Success)
                {
                    waiting = match.Groups[2].Success ? null : match.Groups[1].Value;
                    parameters[match.Groups[1].Value] = match.Groups[2].Success ? unquote(match.Groups[2].Value) : "true";
                }
                else if (waiting != null)
                {
                    parameters[waiting] = unquote(arg);
                    waiting = null;
                }
            }
        }

        public string this[string param]
        {
            get
            {
                string value;
                return parameters.TryGetValue(param, out value) ? value : null;
            }
        }

        private static string unquote(string value)
        {
            return value.Length > 1 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0]
                ? value.Substring(1, value.Length - 2) : value;
        }
    }
}
