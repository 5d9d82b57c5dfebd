/*
 * Feeds a ListView one row per Transaction, building each row's cells in code. GetView reuses a
 * recycled row, empties its cell container, then adds a status or result column, an optional name
 * column and an optional date column, separated by light-gray dividers. The row background
 * alternates by position, and for records whose RFP passes Common.IsRISCRFP, the RISC result code
 * replaces that colour. The list is held as a private copy, replaced only through updateData.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Java.IO;
using Java.Util;
using Android.Graphics.Drawables;

namespace SoldeMex
{
	/// <summary>
	/// GetItem returns the Transaction itself, which the Java.Lang.Object return type accepts
	/// because Transaction derives from Java.Lang.Object.
	/// </summary>
	class TransactionAdapter : BaseAdapter
	{
		#region private fields

		Context m_oContext;
		List<Transaction> m_oTransactions;

		int m_iNumResultTypes;
		String[] m_sResultTypes;

		/// <summary>
		/// Column switches read on every GetView call, so changes affect rows drawn afterwards;
		/// both default to false, meaning the name column shows and the date column is hidden.
		/// </summary>
		bool m_bHideNameColumn;
		bool m_bShowDateColumn;
		#endregion

		public TransactionAdapter(Context context, List<Transaction> oTransactions)
		{
			m_oContext = context;
			// Copies the list so later adds or removes in the caller's list are not seen; the
			// Transaction objects themselves are shared, so flag changes on them show on the next
			// redraw.
			m_oTransactions = new List<Transaction>(oTransactions);
		}

		public void updateData(List<Transaction> oTransactions)
		{
			m_oTransactions = new List<Transaction>(oTransactions);
		}

		public void setNumResultTypes(int iNumResultTypes)
		{
			this.m_iNumResultTypes = iNumResultTypes;
		}

		public void setResultTypes(String[] sResultTypes)
		{
			this.m_sResultTypes = sResultTypes;
		}

		public void setHideNameColumn(bool bHideNameColumn)
		{
			this.m_bHideNameColumn = bHideNameColumn;
		}

		public void setShowDateColumn(bool bShowDateColumn)
		{
			this.m_bShowDateColumn = bShowDateColumn;
		}

		public override int Count
		{
			get { return m_oTransactions.Count(); }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return m_oTransactions.ElementAt(position);
		}

		public override long GetItemId(int position)
		{
			// Row ids are positions, so the same id can refer to a different Transaction after
			// updateData.
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			Transaction oElement = m_oTransactions.ElementAt(position);
			View rowView;
			LayoutInflater inflater;
			LinearLayout oLinearLayout;

			if (convertView == null)
			{
				inflater = (LayoutInflater)m_oContext.GetSystemService(Context.LayoutInflaterService);
				rowView = inflater.Inflate(Resource.Layout.TransactionListElement, parent, false);
			}
			else
			{
				rowView = convertView;
			}
			oLinearLayout = (LinearLayout)rowView.FindViewById(Resource.Id.cell);
			// A recycled row still holds the previous row's cells; clearing first keeps columns
			// from piling up on each reuse.
			oLinearLayout.RemoveAllViews();
			oLinearLayout.Invalidate();

			TextView textView;
			View dividerView;
			LinearLayout.LayoutParams oLayoutParams;
			int iWidth = 0;
			// Divider width in dp becomes pixels with rounding: at density 2.0, 4*2+0.5 = 8.5
			// truncates to 8 px; at 1.5 it gives 6 px.
			int iDividerWidthInDP = 4;
			// Layout parameters take pixels.
			int iDividerWidth = (int)(iDividerWidthInDP * m_oContext.Resources.DisplayMetrics.Density + 0.5f);


			dividerView = new View(m_oContext);
			oLayoutParams = new LinearLayout.LayoutParams(iDividerWidth, LinearLayout.LayoutParams.FillParent);
			dividerView.LayoutParameters = oLayoutParams;
			dividerView.SetBackgroundColor(Color.LightGray);
			oLinearLayout.AddView(dividerView);

			//result type column
			textView = new TextView(m_oContext);
			// Width 0 with weight 1 makes every text column share the width left after the
			// fixed-width dividers equally.
			oLayoutParams = new LinearLayout.LayoutParams(iWidth, LinearLayout.LayoutParams.WrapContent);
			oLayoutParams.Weight = 1;
			textView.LayoutParameters = oLayoutParams;

			// Label precedence: unsent rows show Sending or Waiting to Send; sent rows show Error
			// first, then the result text once the response is complete (prefixed with ' ! ' for a
			// new hit), otherwise Waiting for Response.
			if (oElement.getSent())
			{
				if (oElement.getError())
				{
					textView.SetText(oElement.getStringForStatus(Transaction.TransactionStatus.Error), TextView.BufferType.Normal);
				}
				else if (oElement.getResponseComplete())
				{
					if (oElement.getNewHit())
					{
						textView.SetText(" ! " + oElement.getResult(), TextView.BufferType.Normal);
					}
					else
					{
						textView.SetText(oElement.getResult(), TextView.BufferType.Normal);
					}
				}
				else
				{
					textView.SetText(oElement.getStringForStatus(Transaction.TransactionStatus.WaitingForResponse), TextView.BufferType.Normal);
				}
			}
			else
			{
				if (oElement.getSending())
				{
					textView.SetText(oElement.getStringForStatus(Transaction.TransactionStatus.Sending), TextView.BufferType.Normal);
				}
				else
				{
					textView.SetText(oElement.getStringForStatus(Transaction.TransactionStatus.WaitingToSend), TextView.BufferType.Normal);
				}
			}
			oLinearLayout.AddView(textView);

			//name column
			if (!m_bHideNameColumn)
			{
				dividerView = new View(m_oContext);
				oLayoutParams = new LinearLayout.LayoutParams(iDividerWidth, LinearLayout.LayoutParams.FillParent);
				dividerView.LayoutParameters = oLayoutParams;
				dividerView.SetBackgroundColor(Color.LightGray);
				oLinearLayout.AddView(dividerView);

				textView = new TextView(m_oContext);
				oLayoutParams = new LinearLayout.LayoutParams(iWidth, LinearLayout.LayoutParams.WrapContent);
				oLayoutParams.Weight = 1;
				textView.LayoutParameters = oLayoutParams;
				if (oElement == null)
				{
					textView.SetText("", TextView.BufferType.Normal);
				}
				else
				{
					textView.SetText(oElement.getName(), TextView.BufferType.Normal);
				}
				oLinearLayout.AddView(textView);
			}

			//date column			
			if (m_bShowDateColumn)
			{
				dividerView = new View(m_oContext);
				oLayoutParams = new LinearLayout.LayoutParams(iDividerWidth, LinearLayout.LayoutParams.FillParent);
				dividerView.LayoutParameters = oLayoutParams;
				dividerView.SetBackgroundColor(Color.LightGray);
				oLinearLayout.AddView(dividerView);

				textView = new TextView(m_oContext);
				oLayoutParams = new LinearLayout.LayoutParams(iWidth, LinearLayout.LayoutParams.WrapContent);
				oLayoutParams.Weight = 1;
				textView.LayoutParameters = oLayoutParams;
				if (oElement == null)
				{
					textView.SetText("", TextView.BufferType.Normal);
				}
				else
				{
					// Month and day without leading zeros plus a 24-hour time; no year is shown.
					textView.SetText(oElement.getDTCaptured().ToString("M/d HH:mm"), TextView.BufferType.Normal);
				}
				oLinearLayout.AddView(textView);
			}

			dividerView = new View(m_oContext);
			oLayoutParams = new LinearLayout.LayoutParams(iDividerWidth, LinearLayout.LayoutParams.FillParent);
			dividerView.LayoutParameters = oLayoutParams;
			dividerView.SetBackgroundColor(Color.LightGray);
			oLinearLayout.AddView(dividerView);

			// Both branches set a colour on every call because a recycled row keeps its old
			// background.
			if( position % 2 == 1)
			{
				rowView.SetBackgroundColor(parent.Resources.GetColor(Resource.Color.RowAlternate));
			}
			else
			{
				rowView.SetBackgroundColor(Color.White);
			}

			// Runs after the alternating colour so a matching RISC code replaces it; Y and T share
			// the yellow colour, and any other code keeps the alternating background.
			if (Common.IsRISCRFP(oElement.getRFP()))
			{
				if (oElement.getRISCResult().Equals("R"))
				{
					rowView.SetBackgroundColor(parent.Resources.GetColor(Resource.Color.HitRISCRed));
				}
				else if (oElement.getRISCResult().Equals("G"))
				{
					rowView.SetBackgroundColor(parent.Resources.GetColor(Resource.Color.HitRISCGreen));
				}
				else if (oElement.getRISCResult().Equals("Y"))
				{
					rowView.SetBackgroundColor(parent.Resources.GetColor(Resource.Color.HitRISCYellow));
				}
				else if (oElement.getRISCResult().Equals("T"))
				{
					rowView.SetBackgroundColor(parent.Resources.GetColor(Resource.Color.HitRISCYellow));
				}
			}

			return rowView;
		}
	}
}
