namespace BizAgi.Commons.ProgressStatus
{
	/// <summary>
	/// The progress a work delegate reports and a progress view shows: the bar's range and value, or
	/// an endless loop, a main and a sub message, and a board log with a summary and a detail text.
	/// It is written on the worker thread and read on the UI thread.
	/// </summary>
	public interface IProgressStatus
	{
		/// <summary>
		/// Nothing is shown until this is true.
		/// </summary>
		bool IsInitialized { get; set; }
		bool IsInfiniteLoopMode { get; set; }
		int MinimumValue { get; set; }
		int MaximumValue { get; set; }
		/// <summary>
		/// The bar's maximum is the larger of this and MaximumValue.
		/// </summary>
		int MaximumValueExpected { get; set; }
		int CurrentValue { get; set; }
		int IncrementStepValue { get; set; }
		string CurrentMessage { get; set; }
		string CurrentSubMessage { get; set; }
		bool IsBoardLogActive { get; set; }

		/// <summary>
		/// The main message, and the sub message on the next line.
		/// </summary>
		string GetFullCurrentMessage();

		/// <summary>
		/// Adds a line to the board log's detail text.
		/// </summary>
		void AddBoardLogDetail(string sLine);

		/// <summary>
		/// Adds a line to the board log's summary text.
		/// </summary>
		void AddBoardLogResume(string sLine);

		string GetBoardLogDetailText();
		string GetBoardLogResumeText();
	}
}
