using System;
using App.Resolving;

namespace App.Resolving
{
    internal abstract class TextExtractorBase
    {
        /// <summary>
        /// Subclasses read the text of the given file.
        /// </summary>
        public abstract string Resolve(string fileName);
    }
}
