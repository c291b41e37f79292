using System.Resources;
using System.Runtime.CompilerServices;


//only used to grant access to the unit tests. Should not be used by anyone
[assembly: InternalsVisibleTo("LORVENIA.UX.WPF.Tests")]
