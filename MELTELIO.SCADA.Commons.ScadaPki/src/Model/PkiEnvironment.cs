/*
 * Flag values for PKI environments; setting both flags gives 6.
 */
using System;

namespace MELTELIO.SCADA.Commons.ScadaPki.Model
{
    [Flags]
    public enum PkiEnvironment
    {
        Development = 2,
        Production2 = 4
    }
}
