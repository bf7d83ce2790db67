/*
 * Exposes the Java class Evaluator$IsOnlyChild to managed code. The public constructor creates the
 * Java object and keeps its handle, and Matches sends two elements' handles to Java's matches
 * method and returns its boolean. When Java calls matches on the Java peer of a managed subclass,
 * the registered handler rebuilds the wrappers and calls the managed Matches. Static fields cache
 * the class reference, the method IDs and the handler delegate after first use.
 */
using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        [Register ("org/jsoup/select/Evaluator$IsOnlyChild", DoNotGenerateAcw=true)]
        public new partial class IsOnlyChild : Evaluator, IEvalutorInterface
        {
            /// <summary>
            /// Per-class cache for the Java class reference. It is declared new so it does not
            /// share the base Evaluator's cached class, which refers to a different Java class.
            /// </summary>
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("org/jsoup/select/Evaluator$IsOnlyChild", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override Type ThresholdType {
                get {
                    return typeof (IsOnlyChild);
                }
            }

            protected IsOnlyChild (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
            private static IntPtr id_ctor;
            private static IntPtr id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
            /// <summary>
            /// Builds the callback delegate once and reuses it afterwards. Its name is the third
            /// argument of the Register attribute on Matches, which is how calls from Java find it.
            /// </summary>
            static Delegate GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler ()
            {
                if (cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == null)
                    cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_);
                return cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
            }

            static bool n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                // DoNotTransfer is used because these references belong to the JNI call, so the
                // wrappers must not take them over.
                IsOnlyChild __this = global::Java.Lang.Object.GetObject<IsOnlyChild> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
                return __this.Matches (p0, p1);
            }

            // Metadata.xml XPath constructor reference: path="//class[@jni-name='org/jsoup/select/Evaluator$IsOnlyChild']/constructor[@name='Evaluator.IsOnlyChild' and count(parameter)=0]"
            [Register (".ctor", "()V", "")]
            public unsafe IsOnlyChild () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A handle that is already set means a Java peer is attached, so no second Java
                // object is made.
                if (Handle != IntPtr.Zero)
                    return;

                // A managed subclass needs a Java instance of its own type, found from GetType()
                // and the signature, rather than a plain Evaluator$IsOnlyChild.
                if (GetType () != typeof (IsOnlyChild)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // StartCreateInstance allocates the Java object and FinishCreateInstance then runs
                // its no-argument constructor. The handle is stored between the two steps, so this
                // wrapper owns the object while the constructor runs.
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            }

            [Register ("matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z", "GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler")]
            public virtual unsafe bool Matches(Element p0, Element p1)
            {
                if (id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
                    id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNIEnv.GetMethodID(class_ref, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z");
                try
                {
                    JValue* __args = stackalloc JValue[2];
                    __args[0] = new JValue(p0);
                    __args[1] = new JValue(p1);
                    bool __ret;
                    // The exact type makes a normal virtual Java call. A subclass makes a
                    // non-virtual call to this class's Java matches, so a base.Matches call from
                    // an override reaches Java instead of being routed back into the override
                    // without end.
                    if (GetType() == ThresholdType)
                        __ret = JNIEnv.CallBooleanMethod(Handle, id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_, __args);
                    else
                        __ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "matches", "(Lorg/jsoup/nodes/Element;Lorg/jsoup/nodes/Element;)Z"), __args);
                    return __ret;
                }
                finally
                {
                    // Keeps both wrappers alive until the call returns, so their handles stay
                    // valid while Java uses them.
                    GC.KeepAlive(p0);
                    GC.KeepAlive(p1);
                }
            }
        }
    }
}
