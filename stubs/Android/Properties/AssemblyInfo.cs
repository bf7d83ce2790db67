// The host program reads the stand-in's view and platform state that has no public Android API
// (an ImageView's image, a dialog's title, a list's rows ...).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidHost")]
