/*
 * Shows a no-title dialog for editing a salary as a whole number with thousands separators. The
 * constructor's int is turned into text and prefilled into the field by UIReference, and the
 * AfterTextChanged handler regroups the digits after every later edit. On Update the commas are
 * stripped and the digits are checked by ValidationSalary. Only a valid value closes the dialog
 * and reaches the listener; an invalid one shows the validator's message as a toast and leaves the
 * dialog open.
 */
using System;
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;
using AndroidX.Fragment.App;

namespace Trigger.Droid
{
    public class EditSalaryFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private View mView;
        private EditText mEditTextSalary;
        public IDialogButtonUpdateClickListener mDialogButtonUpdateClickListener { get; set; }
        /// <summary>
        /// Null when the parameterless constructor is used, and then UIReference leaves the field
        /// empty.
        /// </summary>
        private readonly string salary;

        public EditSalaryFragmentDialog()
        {
        }

        public EditSalaryFragmentDialog(IDialogButtonUpdateClickListener dialogButtonUpdateClickListener, int salary)
        {
            mDialogButtonUpdateClickListener = dialogButtonUpdateClickListener;
            this.salary = salary.ToString();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            // Requested before the fragment's view is placed in the dialog, since window features
            // can't be added after content is set.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.fragment_edit_salary_dialog, container, false);
            UIReference();
            UIClickEvents();
            return mView;
        }

        private void UIReference()
        {
            mEditTextSalary = mView.FindViewById<EditText>(Resource.Id.dialogDataEditText);
            mEditTextSalary.AfterTextChanged += MEditTextSalary_AfterTextChanged;
            // Prefills the field only when a salary was passed in, using the same comma grouping
            // the text handler produces.
            if (!string.IsNullOrEmpty(salary))
            {

                var salaryAmount = int.Parse(salary);
                // For 50000 this gives "$50,000", and removing the dollar sign leaves "50,000".
                string formattedSalary = salaryAmount.ToString("C0", new CultureInfo("en-US"));

                mEditTextSalary.Text = formattedSalary.Replace("$", "");
                // A salary of 0 formats as "0", which is cleared so the field starts empty.
                if (mEditTextSalary.Text.ToString().StartsWith("0"))
                {
                    mEditTextSalary.Text = string.Empty;
                }
                mEditTextSalary.SetSelection(mEditTextSalary.Text.Length);
            }
        }



        private void MEditTextSalary_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // Setting Text below raises this event again, so the handler is detached while it
            // rewrites the field and reattached at the end.
            mEditTextSalary.AfterTextChanged -= MEditTextSalary_AfterTextChanged;
            try
            {
                string currentstring = e.Editable.ToString();

                if (!string.IsNullOrEmpty(currentstring))
                {
                    if (currentstring.Contains(","))
                    {
                        // Old separators are removed before parsing, so typing a digit into
                        // "1,234" gives "1,2345", which parses as 12345 and is regrouped below.
                        currentstring = currentstring.Replace(",", "");
                    }

                    // Text that is not a whole number (letters, for example) or too large for a long
                    // is left as typed for the validator to reject on Update.
                    long valueofstring = long.Parse(currentstring);

                    Java.Text.DecimalFormat formatter = (Java.Text.DecimalFormat)Java.Text.DecimalFormat.GetInstance(Java.Util.Locale.Us);
                    // The pattern groups digits in threes, so 1234567 is written as "1,234,567".
                    formatter.ApplyPattern("#,###,###");

                    string output = formatter.Format(valueofstring);


                    mEditTextSalary.Text = output;
                    // Rewriting the text would otherwise move the cursor, so it is put back at the
                    // end for further typing.
                    mEditTextSalary.SetSelection(mEditTextSalary.Text.Length);
                }
            }
            catch (Exception nfe) when (nfe is FormatException || nfe is OverflowException)
            {
                Console.WriteLine(nfe.ToString());
            }
            // Reattached even when parsing failed, so formatting continues on the next edit.
            mEditTextSalary.AfterTextChanged += MEditTextSalary_AfterTextChanged;
        }

        private void UIClickEvents()
        {
            Button updateButton = mView.FindViewById<Button>(Resource.Id.profileDialogDataUpdateButton);
            updateButton.Click += delegate
            {
                // Only the digits are validated and sent to the listener, for example "50000"
                // rather than "50,000".
                var salaryValue = mEditTextSalary.Text.Replace(",", "");
                string validationResult = ValidationSalary.Validate(salaryValue);
                // The validator returns null for a valid salary and an error message otherwise.
                if (validationResult == null)
                {
                    // The listener may be null when the parameterless constructor was used; then
                    // the dialog just closes.
                    Dismiss();
                    if (mDialogButtonUpdateClickListener != null)
                        mDialogButtonUpdateClickListener.OnButtonUpdateClickListener(salaryValue);
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, validationResult);
                }
            };
        }

        /// <summary>
        /// Implemented by the host to receive the confirmed salary as a comma-free digit string.
        /// </summary>
        public interface IDialogButtonUpdateClickListener
        {
            void OnButtonUpdateClickListener(string salary);
        }
    }
}
