/*
 * Keeps the state of a progress report in plain fields. The defaults are a 0 to 100 range and a
 * step of 1. The virtual OnChanged is called after every setter and after every board-log append.
 * Getters return the fields as stored, so a subclass that overrides OnChanged can react to each
 * change, as ProgressStatusObservable does.
 */
using System;

namespace BizAgi.Commons.ProgressStatus
{
	/// <summary>
	/// A plain progress model: it keeps what the work delegate writes. Each text is replaced whole,
	/// never changed in place, so the UI thread always reads a complete one.
	/// </summary>
	public class ProgressStatusAdapter : IProgressStatus
	{
		private bool m_bIsInitialized;
		private bool m_bIsInfiniteLoopMode;
		private int m_iMinimumValue;
		/// <summary>
		/// The range stays 0 to 100 until the work sets MaximumValue.
		/// </summary>
		private int m_iMaximumValue = 100;
		private int m_iMaximumValueExpected;
		private int m_iCurrentValue;
		private int m_iIncrementStepValue = 1;
		private string m_sCurrentMessage = string.Empty;
		private string m_sCurrentSubMessage = string.Empty;
		private bool m_bIsBoardLogActive;
		private string m_sBoardLogDetail = string.Empty;
		private string m_sBoardLogResume = string.Empty;

		public bool IsInitialized
		{
			get { return m_bIsInitialized; }
			// OnChanged runs after the field is written, so an override reads the new value.
			set { m_bIsInitialized = value; OnChanged(); }
		}

		public bool IsInfiniteLoopMode
		{
			get { return m_bIsInfiniteLoopMode; }
			set { m_bIsInfiniteLoopMode = value; OnChanged(); }
		}

		public int MinimumValue
		{
			get { return m_iMinimumValue; }
			set { m_iMinimumValue = value; OnChanged(); }
		}

		public int MaximumValue
		{
			get { return m_iMaximumValue; }
			set { m_iMaximumValue = value; OnChanged(); }
		}

		public int MaximumValueExpected
		{
			get { return m_iMaximumValueExpected; }
			set { m_iMaximumValueExpected = value; OnChanged(); }
		}

		public int CurrentValue
		{
			get { return m_iCurrentValue; }
			set { m_iCurrentValue = value; OnChanged(); }
		}

		public int IncrementStepValue
		{
			get { return m_iIncrementStepValue; }
			set { m_iIncrementStepValue = value; OnChanged(); }
		}

		public string CurrentMessage
		{
			get { return m_sCurrentMessage; }
			set { m_sCurrentMessage = value; OnChanged(); }
		}

		public string CurrentSubMessage
		{
			get { return m_sCurrentSubMessage; }
			set { m_sCurrentSubMessage = value; OnChanged(); }
		}

		public bool IsBoardLogActive
		{
			get { return m_bIsBoardLogActive; }
			set { m_bIsBoardLogActive = value; OnChanged(); }
		}

		public string GetFullCurrentMessage()
		{
			// Each text is read once into a local, so a setter running on another thread between
			// the checks cannot mix an old and a new value.
			string sMessage = m_sCurrentMessage;
			string sSubMessage = m_sCurrentSubMessage;
			if (string.IsNullOrEmpty(sSubMessage))
			{
				// A null main message comes back as an empty string.
				return sMessage ?? string.Empty;
			}
			// "Copying" with "File 1" gives two lines; an empty message with "File 1" gives only
			// "File 1"; a message with an empty sub message gives the message alone.
			return string.IsNullOrEmpty(sMessage) ? sSubMessage : sMessage + Environment.NewLine + sSubMessage;
		}

		public void AddBoardLogDetail(string sLine)
		{
			// Each line ends with a newline, so two calls with "a" and "b" give "a", newline, "b",
			// newline; lines are appended whatever IsBoardLogActive holds.
			m_sBoardLogDetail += sLine + Environment.NewLine;
			OnChanged();
		}

		public void AddBoardLogResume(string sLine)
		{
			m_sBoardLogResume += sLine + Environment.NewLine;
			OnChanged();
		}

		public string GetBoardLogDetailText()
		{
			return m_sBoardLogDetail;
		}

		public string GetBoardLogResumeText()
		{
			return m_sBoardLogResume;
		}

		/// <summary>
		/// Called after each change of the model.
		/// </summary>
		protected virtual void OnChanged()
		{
		}
	}
}
