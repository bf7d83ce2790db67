/*
 * Lists country codes from the local database in a no-title dialog, coloured for dark or light
 * mode from a saved preference. OnCreate sets the colours before OnCreateView inflates the layout
 * and applies them in UIReference. The list loads asynchronously after the view is returned. A tap
 * closes the dialog and hands the chosen code to the hosting ProfileActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class FragmentDialogCountryCode : AndroidX.Fragment.App.DialogFragment, CountryCodeAdapter.IAdapterItemClickListener
    {
        private View mView;
        private RecyclerView mRecyclerViewCountryCode;
        private TextView TextviewTitle;
        private RelativeLayout relativeLayout;
        private List<ModelCountryCodeResponse> mCountryCodeList;
        private string BgColor;
        private string TextColor;
        private bool isDarkTheme;

        /// <summary>
        /// The theme has to be chosen before OnCreateView, which applies BgColor and TextColor.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            SetTheme();
            base.OnCreate(savedInstanceState);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }
        /// <summary>
        /// Also sets the default night mode for the whole app, not only for this dialog.
        /// </summary>
        private void SetTheme()
        {
            if (SharedPreference.GetBoolean(Activity, "DarkMode"))
            {
                BgColor = "#36425D";
                TextColor = "#ffffff";
                isDarkTheme = true;
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightYes;
            }
            else
            {
                BgColor = "#ffffff";
                TextColor = "#000000";
                isDarkTheme = false;
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
            }
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.country_code_dialog, container, false);
            UIReference();
            // The task is not awaited, so the dialog shows first and the list appears when the
            // database read completes.
            Task check = SetAdapter();
            if (check == null)
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@belratix.com");
            return mView;
        }

        /// <summary>
        /// The adapter is given the sorted list, so adapter positions match mCountryCodeList
        /// indexes as used in OnItemClick.
        /// </summary>
        private async Task SetAdapter()
        {
            mCountryCodeList = await App.Database.GetAllRecord<ModelCountryCodeResponse>();
            mCountryCodeList = mCountryCodeList.OrderBy(o => o.Code).ToList();
            CountryCodeAdapter mItemsAdapterCountryCode = new CountryCodeAdapter(Activity, mCountryCodeList, this, isDarkTheme);
            // Uses mRecyclerViewCountryCode, so UIReference has to run before this method.
            mRecyclerViewCountryCode.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewCountryCode.SetItemAnimator(new DefaultItemAnimator());
            mRecyclerViewCountryCode.SetAdapter(mItemsAdapterCountryCode);
        }

        /// <summary>
        /// The hosting activity must be a ProfileActivity, or the cast throws.
        /// </summary>
        public void OnItemClick(int position)
        {
            Dismiss();
            ProfileActivity profileActivity = (ProfileActivity)Activity;
            profileActivity.SetCountryCode(mCountryCodeList[position].Code);
        }

        private void UIReference()
        {
            mRecyclerViewCountryCode = mView.FindViewById<RecyclerView>(Resource.Id.recyclerView_country_code);
            relativeLayout = mView.FindViewById<RelativeLayout>(Resource.Id.rl_country_code);
            TextviewTitle = mView.FindViewById<TextView>(Resource.Id.textViewSkills);
            // Parsing the colour strings needs SetTheme to have run in OnCreate; otherwise they
            // are null.
            relativeLayout.SetBackgroundColor(Color.ParseColor(BgColor));
            TextviewTitle.SetTextColor(Color.ParseColor(TextColor));
        }
    }
}
