/*
 * Previews a generated e-mail in a WebView and lets the user decide what happens to the submitted
 * item before anything is sent. OnCreateDialog makes the dialog untitled and non-cancelable.
 * OnCreateView then inflates the layout, finds the views, wires the clicks, loads the HTML file
 * and fills the option spinner. The spinner's names and _evaluationOptions are filled in parallel,
 * so a spinner position indexes the matching option. The send button dismisses the dialog and
 * hands the chosen option to the listener or to the parent assessment fragment, while the close
 * icon reports a cancel.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Google.Android.Material.Button;

namespace Trigger.Droid
{
    /// <summary>
    /// Preview of an e-mail built by GenerateEmailTemplate (the file at htmlFileUrl) before it is
    /// sent; the listener hears whether to send it or not.
    /// </summary>
    public class EmailContentFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Set once by the constructor; _isFromSpark hides the option row and makes the send button
        /// mean "send".
        /// </summary>
        private readonly bool _addEvaluateInDraft;
        private readonly bool _isFromSpark;
        private readonly string _htmlFileUrl;
        private readonly ICancelEmailListener _cancelEmailListener;
        private View _view;
        private WebView _emailWebView;
        private RelativeLayout _evaluationOptionsRelativeLayout;
        private Spinner _evaluationOptionsSpinner;
        private MaterialButton _sendEmailButton;
        private ImageView _closeImageView;
        /// <summary>
        /// The spinner's entries in order; "Cancel, Save As Draft" is offered only when the
        /// evaluation may be kept in draft.
        /// </summary>
        private readonly List<EvaluationOption> _evaluationOptions = new List<EvaluationOption>();

        /// <summary>
        /// For callers other than spark: passes isFromSpark as false.
        /// </summary>
        public EmailContentFragmentDialog(bool addEvaluateInDraft, string htmlFileUrl, ICancelEmailListener cancelEmailListener)
            : this(addEvaluateInDraft, false, htmlFileUrl, cancelEmailListener)
        {
        }

        public EmailContentFragmentDialog(bool addEvaluateInDraft, bool isFromSpark, string htmlFileUrl, ICancelEmailListener cancelEmailListener)
        {
            _addEvaluateInDraft = addEvaluateInDraft;
            _isFromSpark = isFromSpark;
            _htmlFileUrl = htmlFileUrl;
            _cancelEmailListener = cancelEmailListener;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // Android accepts window features only before the content view is set, and
            // OnCreateDialog runs before that, so the title bar can still be removed here.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // The submit has already happened, so the dialog stays until a choice is made.
            Cancelable = false;
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.layout_email_content_dialog, container, false);
            // The view fields must be found before the handlers and the spinner setup use them.
            UIReference();
            UIClickEvents();
            // Loads the HTML preview file given to the constructor.
            _emailWebView.LoadUrl(_htmlFileUrl);
            SetEvaluationOptions();
            return _view;
        }

        private void UIReference()
        {
            _emailWebView = _view.FindViewById<WebView>(Resource.Id.emailWebview);
            _evaluationOptionsRelativeLayout = _view.FindViewById<RelativeLayout>(Resource.Id.evaluationOptionsRelativeLayout);
            _evaluationOptionsSpinner = _view.FindViewById<Spinner>(Resource.Id.evaluationOptionsSpinner);
            _sendEmailButton = _view.FindViewById<MaterialButton>(Resource.Id.sendEmailButton);
            _closeImageView = _view.FindViewById<ImageView>(Resource.Id.closeImageView);
        }

        private void UIClickEvents()
        {
            _sendEmailButton.Click += SendEmailButton_Click;
            _closeImageView.Click += (s, e) =>
            {
                Dismiss();
                _cancelEmailListener.OnCancelEmail();
            };
        }

        /// <summary>
        /// A spark e-mail is only sent or not; an evaluation picks one of the EvaluationOption
        /// choices, sending the e-mail first.
        /// </summary>
        private void SetEvaluationOptions()
        {
            if (_isFromSpark)
            {
                _evaluationOptionsRelativeLayout.Visibility = ViewStates.Gone;
                return;
            }
            List<string> evaluationOptionNames = new List<string>();
            if (_addEvaluateInDraft)
            {
                _evaluationOptions.Add(EvaluationOption.CancelSaveAsDraft);
                evaluationOptionNames.Add(DraftEvaluation.CancelSaveAsDraft);
            }
            _evaluationOptions.Add(EvaluationOption.SubmitSendEmailNotification);
            evaluationOptionNames.Add(DraftEvaluation.SubmitSendEmailNotification);
            _evaluationOptions.Add(EvaluationOption.SubmitDontSendEmailNotification);
            evaluationOptionNames.Add(DraftEvaluation.SubmitDontSendEmailNotification);

            // The adapter gets the names in the order the options were added, which lets
            // SendEmailButton_Click index _evaluationOptions by SelectedItemPosition.
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(Activity, Resource.Layout.spinnerRowAssessment, evaluationOptionNames);
            adapter.SetDropDownViewResource(Resource.Layout.row_spinner_drop_down);
            _evaluationOptionsSpinner.Adapter = adapter;
            // Preselects sending: its index is 1 when "Cancel, Save As Draft" comes first,
            // otherwise 0.
            _evaluationOptionsSpinner.SetSelection(_evaluationOptions.IndexOf(EvaluationOption.SubmitSendEmailNotification));
        }

        private void SendEmailButton_Click(object sender, EventArgs e)
        {
            // For a spark the spinner is hidden and was never filled, so the choice is fixed to
            // sending instead of read from a position.
            EvaluationOption evaluationOption = _isFromSpark
                ? EvaluationOption.SubmitSendEmailNotification
                : _evaluationOptions[_evaluationOptionsSpinner.SelectedItemPosition];
            // Dismissed before the chosen option is acted on, on every path below.
            Dismiss();
            switch (evaluationOption)
            {
                // Precondition: the dialog was shown through a FragmentAssessment's child fragment
                // manager, so ParentFragment casts to it.
                case EvaluationOption.CancelSaveAsDraft:
                    // Only the evaluation screen lets an evaluation go back to draft.
                    ((FragmentAssessment)ParentFragment).SaveDraft();
                    break;
                case EvaluationOption.SubmitSendEmailNotification:
                    _cancelEmailListener.SendEmail();
                    break;
                // Submitting without a notification, like any other option, is reported as a
                // cancel of the e-mail.
                default:
                    _cancelEmailListener.OnCancelEmail();
                    break;
            }
        }

        /// <summary>
        /// Implemented by the opener. OnCancelEmail is called for the close icon and for submitting
        /// without notification, SendEmail for submitting with it.
        /// </summary>
        public interface ICancelEmailListener
        {
            void OnCancelEmail();
            void SendEmail();
        }
    }
}
