using Android.Runtime;
using System;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator : Java.Lang.Object
	 {
    }
}
