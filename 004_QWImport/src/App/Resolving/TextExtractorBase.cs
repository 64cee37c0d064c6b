using System;
using App.Resolving;

namespace App.Resolving
{
    internal abstract class TextExtractorBase
    {
        /// <summary>
        /// Subclasses map the given text to a replacement text.
        /// </summary>
        public abstract string Resolve(System.String value);
    }
}
