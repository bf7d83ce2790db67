/*
 * Wraps the Java class Evaluator$Tag, which is built from a string. The constructor copies the
 * managed string into a Java string, creates the Java object with it, and frees the temporary
 * local reference afterwards. Tag declares no Matches of its own, so calls on it use the Matches
 * inherited from Evaluator. The handler here passes Java calls to that same method or to a
 * subclass's override.
 */
using Android.Runtime;
using System;
using Org.Jsoup.Nodes;

namespace Org.Jsoup.Select
{
	 public partial class Evaluator {
        [Register ("org/jsoup/select/Evaluator$Tag", DoNotGenerateAcw=true)]
        public new partial class Tag : Evaluator, IEvalutorInterface
        {
            internal static new IntPtr java_class_handle;
            internal static new IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("org/jsoup/select/Evaluator$Tag", ref java_class_handle);
                }
            }
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }
            protected override Type ThresholdType {
                get {
                    return typeof (Tag);
                }
            }
            protected Tag (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

    private static Delegate cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    /// <summary>
    /// Constructor ID for the one-string signature, cached after the first exact Tag construction.
    /// </summary>
    private static IntPtr id_ctor_Ljava_lang_String_;
    private static IntPtr id_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    static Delegate GetMatches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_Handler ()
    {
        if (cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ == null)
            cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_);
        return cb_matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_;
    }

    static bool n_Matches_Lorg_jsoup_nodes_Element_Lorg_jsoup_nodes_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
        // The references are not taken over; they stay owned by the Java caller.
        Tag __this = global::Java.Lang.Object.GetObject<Tag> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
        global::Org.Jsoup.Nodes.Element p1 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
        bool __ret = __this.Matches (p0, p1);
        return __ret;
    }

    // Metadata.xml XPath constructor reference: path="//class[@jni-name='org/jsoup/select/Evaluator$Tag']/constructor[@name='Evaluator.Tag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register (".ctor", "(Ljava/lang/String;)V", "")]
    public unsafe Tag (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // An attached Java peer means construction is already done, so no Java string is made.
        if (Handle != IntPtr.Zero)
            return;

        // The managed string becomes a new Java string local reference, which this constructor
        // owns and must delete.
        IntPtr native_p0 = JNIEnv.NewString (p0);
        try {
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            // On the subclass path, this creates the Java object for the managed runtime type with
            // the same string argument.
            if (GetType () != typeof (Tag)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
                return;
            }
            if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
            // The wrapper takes the new object's local reference, and FinishCreateInstance then
            // runs the string constructor.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
        } finally {
            // Runs on every exit, including the early subclass return and exceptions. Deleting the
            // local reference does not free a string that the Java object still references.
            JNIEnv.DeleteLocalRef (native_p0);
        }
    }

        }
    }
}
