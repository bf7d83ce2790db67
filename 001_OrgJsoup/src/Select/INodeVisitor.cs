/*
 * Binds jsoup's NodeVisitor callbacks: Head runs when a node is first reached during traversal,
 * and Tail runs after its children.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Select {

	/// <java-name>
	/// org/jsoup/select/NodeVisitor
	/// </java-name>
	[Register ("org/jsoup/select/NodeVisitor", "", "")]
	public partial interface INodeVisitor : IJavaObject {

		[Register ("head", "(Lorg/jsoup/nodes/Node;I)V", "")]
		void Head (global::Org.Jsoup.Nodes.Node p0, int p1);

		[Register ("tail", "(Lorg/jsoup/nodes/Node;I)V", "")]
		void Tail (global::Org.Jsoup.Nodes.Node p0, int p1);
	}
}
