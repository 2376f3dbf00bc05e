/*
 * Defines a class whose only member is an empty public parameterless constructor.
 */
using TorteVik.CUBAApplicationWS;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace TorteVik.Classes
{
    /// <summary>
    /// It has no fields, so instances carry no state.
    /// </summary>
    public class GenerateForms
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GenerateForms()
        {
        }
        
    }
}
