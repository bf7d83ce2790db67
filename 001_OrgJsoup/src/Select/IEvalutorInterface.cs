using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select {

	/// <summary>
	/// Managed-side contract of the bound evaluators (not a jsoup type): an evaluator tells whether
	/// an element matches, given the root it was collected from.
	/// </summary>
	public partial interface IEvalutorInterface {

		bool Matches (Element p0, Element p1);
	}
}
