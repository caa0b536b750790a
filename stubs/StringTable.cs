// Stand-in for the table that hides this library's strings. It holds no text and decodes
// nothing: each member returns its own name, so every message and key shows which entry it is.
namespace Strings
{
    internal static class StringTable
    {
        internal static string GetString0() { return nameof(GetString0); }
        internal static string GetString1() { return nameof(GetString1); }
        internal static string GetString2() { return nameof(GetString2); }
        internal static string GetString3() { return nameof(GetString3); }
        internal static string GetString4() { return nameof(GetString4); }
        internal static string GetString5() { return nameof(GetString5); }
        internal static string GetString6() { return nameof(GetString6); }
        internal static string GetString7() { return nameof(GetString7); }
        internal static string GetString8() { return nameof(GetString8); }
        internal static string GetString9() { return nameof(GetString9); }
        internal static string GetString10() { return nameof(GetString10); }
        internal static string GetString11() { return nameof(GetString11); }
        internal static string GetString12() { return nameof(GetString12); }
        internal static string GetString13() { return nameof(GetString13); }
        internal static string GetString14() { return nameof(GetString14); }
        internal static string GetString15() { return nameof(GetString15); }
        internal static string GetString16() { return nameof(GetString16); }
        internal static string GetString17() { return nameof(GetString17); }
        internal static string GetString18() { return nameof(GetString18); }
        internal static string GetString222() { return nameof(GetString222); }
        internal static string GetString233() { return nameof(GetString233); }
        internal static string GetString234() { return nameof(GetString234); }
        internal static string GetString235() { return nameof(GetString235); }
        internal static string GetString236() { return nameof(GetString236); }
        internal static string GetString237() { return nameof(GetString237); }
        internal static string GetString238() { return nameof(GetString238); }
        internal static string GetString239() { return nameof(GetString239); }
        internal static string GetString240() { return nameof(GetString240); }
        internal static string GetString241() { return nameof(GetString241); }
        internal static string GetString242() { return nameof(GetString242); }
        internal static string GetString243() { return nameof(GetString243); }
        internal static string GetString244() { return nameof(GetString244); }
        internal static string GetString245() { return nameof(GetString245); }
        internal static string GetString246() { return nameof(GetString246); }
        internal static string GetString247() { return nameof(GetString247); }
        internal static string GetString248() { return nameof(GetString248); }
        internal static string GetString249() { return nameof(GetString249); }
    }
}
