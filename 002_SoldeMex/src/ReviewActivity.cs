/*
 * Edits the review fields of one Transaction that arrives as JSON in the "Transaction" extra,
 * along with the allowed review descriptions and their count. OnCreate fills a spinner with the
 * descriptions and selects the one the transaction already holds. It also copies any existing case
 * number, reference number and comment into the text fields. On OK, or on the Done key in any text
 * field, the chosen description and the three texts are written back into the transaction. That
 * transaction is then reserialized into the "Transaction" extra with Result.Ok, while cancel and
 * the up button return Result.Canceled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Provider;
using Android.Content.PM;

using Java.Interop;

using Newtonsoft.Json;

namespace SoldeMex
{
    [Activity(Label = "ReviewActivity", ParentActivity=typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Landscape, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ReviewActivity : Activity
    {
        Spinner m_oSpinnerReviewStatus;
        EditText m_otxtCaseNumber;
        EditText m_otxtRefNumber;
        EditText m_otxtComment;

        /// <summary>
        /// Deserialized copy: edits reach the caller only through the JSON returned in btnOK_Click.
        /// </summary>
        Transaction m_oTransaction;
        String[] m_sReviewDescriptions;
        /// <summary>
        /// Only the first m_iNumReviewValues entries of m_sReviewDescriptions are compared when
        /// matching descriptions. It defaults to 0, and in that case nothing is preselected or
        /// written back.
        /// </summary>
        int m_iNumReviewValues;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.app_name);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.activity_review);

            m_oTransaction = JsonConvert.DeserializeObject<Transaction>(this.Intent.GetStringExtra("Transaction"));

            m_sReviewDescriptions = this.Intent.GetStringArrayExtra("ReviewDescriptions");
            m_iNumReviewValues = this.Intent.GetIntExtra("NumReviewValues", 0);

            m_oSpinnerReviewStatus = FindViewById<Spinner>(Resource.Id.spinReviewStatus);
            m_otxtCaseNumber = FindViewById<EditText>(Resource.Id.txtCaseNumber);
            m_otxtRefNumber = FindViewById<EditText>(Resource.Id.txtRefNumber);
            m_otxtComment = FindViewById<EditText>(Resource.Id.txtComment);

            m_otxtCaseNumber.EditorAction += HandleEditorAction;
            m_otxtRefNumber.EditorAction += HandleEditorAction;
            m_otxtComment.EditorAction += HandleEditorAction;

            List<string> lstInformation = m_sReviewDescriptions.ToList();
            // With an empty description list no adapter is set, so SelectedItem stays null and
            // btnOK_Click cancels.
            if (lstInformation.Count > 0)
            {
                ArrayAdapter<String> alInformation = new ArrayAdapter<string>(this, global::Android.Resource.Layout.SimpleSpinnerItem, lstInformation);
                alInformation.SetDropDownViewResource(global::Android.Resource.Layout.SimpleSpinnerDropDownItem);
                m_oSpinnerReviewStatus.Adapter = alInformation;

                // Matching is by exact string. GetPosition returns the first adapter position
                // holding that text, so duplicate descriptions always select the earliest one.
                for (int i = 0; i < m_iNumReviewValues; i++)
                {
                    if (m_oTransaction.getReviewDescription() == m_sReviewDescriptions[i])
                    {
                        m_oSpinnerReviewStatus.SetSelection(((ArrayAdapter)m_oSpinnerReviewStatus.Adapter).GetPosition(m_sReviewDescriptions[i]));
                    }
                }
            }

            // Null or empty stored values are skipped, so those fields keep whatever the layout
            // defines.
            if (!String.IsNullOrEmpty(m_oTransaction.getReviewCaseNumber()))
            {
                Common.setText(this, m_otxtCaseNumber, m_oTransaction.getReviewCaseNumber());
            }
            if (!String.IsNullOrEmpty(m_oTransaction.getReviewReferenceNumber()))
            {
                Common.setText(this, m_otxtRefNumber, m_oTransaction.getReviewReferenceNumber());
            }
            if (!String.IsNullOrEmpty(m_oTransaction.getReviewComment()))
            {
                Common.setText(this, m_otxtComment, m_oTransaction.getReviewComment());
            }

            
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    btnCancel_Click(null);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Handled starts false so other editor actions keep their default behaviour. Only Done
        /// submits the form, the same way the OK button does.
        /// </summary>
        void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;

            if (e.ActionId == global::Android.Views.InputMethods.ImeAction.Done)
            {
                btnOK_Click(null);
                e.Handled = true;
            }
        }

        [Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Intent intent = new Intent();
            this.SetResult(Result.Canceled, intent);
            this.Finish();
        }

        [Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            // With nothing selected the activity returns Result.Canceled instead of saving, so
            // anything typed in the three text fields is discarded too.
            if (m_oSpinnerReviewStatus.SelectedItem == null)
            {
                btnCancel_Click(view);
                return;
            }

            Intent intent = new Intent();

            if (m_oSpinnerReviewStatus.SelectedItem != null)
            {
                // If the selected text is not among the first m_iNumReviewValues descriptions, the
                // transaction keeps its previous review description, while the texts below are
                // still saved.
                for (int i = 0; i < m_iNumReviewValues; i++)
                {
                    if (m_oSpinnerReviewStatus.SelectedItem.ToString() == m_sReviewDescriptions[i])
                    {
                        m_oTransaction.setReviewDescription(m_sReviewDescriptions[i]);
                    }
                }
            }

            // Empty text fields overwrite stored values with empty strings, so clearing a field
            // clears that value in the returned transaction.
            m_oTransaction.setReviewCaseNumber(m_otxtCaseNumber.Text.ToString());
            m_oTransaction.setReviewReferenceNumber(m_otxtRefNumber.Text.ToString());
            m_oTransaction.setReviewComment(m_otxtComment.Text.ToString());

            intent.PutExtra("Transaction", JsonConvert.SerializeObject(m_oTransaction));
            this.SetResult(Result.Ok, intent);
            this.Finish();
        }
    }
}
