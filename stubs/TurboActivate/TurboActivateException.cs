// Stand-in for the TurboActivate library (outside code, served by no registry): the base of the
// wyDay exceptions kept in 001_Quabedor.
using System;

namespace wyDay.TurboActivate
{
    public class TurboActivateException : Exception
    {
        public TurboActivateException()
        {
        }

        public TurboActivateException(string message)
            : base(message)
        {
        }
    }
}
