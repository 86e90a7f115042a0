using System;
using System.Collections.Generic;

namespace BizAgi.Commons.ProgressStatus
{
	/// <summary>
	/// A progress model that tells its observers it changed: while IsNotifyEnabled, at most once per
	/// NotifyInterval. A change within the interval after a notification is not notified.
	/// </summary>
	public class ProgressStatusObservable : ProgressStatusAdapter, Patterns.IObservable<ProgressStatusObservable>
	{
		private readonly List<Patterns.IObserver<ProgressStatusObservable>> m_aObservers = new List<Patterns.IObserver<ProgressStatusObservable>>();
		private bool m_bIsNotifyEnabled;
		private TimeSpan m_oNotifyInterval;
		private DateTime m_dtLastNotify = DateTime.MinValue;

		public bool IsNotifyEnabled
		{
			get { return m_bIsNotifyEnabled; }
			set { m_bIsNotifyEnabled = value; }
		}

		public TimeSpan NotifyInterval
		{
			get { return m_oNotifyInterval; }
			set { m_oNotifyInterval = value; }
		}

		/// <summary>
		/// Shows an endless loop instead of a bar with a range, from now on.
		/// </summary>
		public void InitializeInInfiniteLoopMode()
		{
			IsInfiniteLoopMode = true;
			IsInitialized = true;
		}

		public IDisposable Subscribe(Patterns.IObserver<ProgressStatusObservable> oObserver)
		{
			lock (m_aObservers)
			{
				m_aObservers.Add(oObserver);
			}
			return new CUnsubscriber(this, oObserver);
		}

		protected override void OnChanged()
		{
			Patterns.IObserver<ProgressStatusObservable>[] aObservers;
			lock (m_aObservers)
			{
				DateTime dtNow = DateTime.UtcNow;
				if (!m_bIsNotifyEnabled || dtNow - m_dtLastNotify < m_oNotifyInterval)
				{
					return;
				}
				m_dtLastNotify = dtNow;
				aObservers = m_aObservers.ToArray();
			}
			foreach (Patterns.IObserver<ProgressStatusObservable> oObserver in aObservers)
			{
				oObserver.OnNext(this);
			}
		}

		/// <summary>
		/// Removes its observer when disposed.
		/// </summary>
		private class CUnsubscriber : IDisposable
		{
			private readonly ProgressStatusObservable m_oObservable;
			private readonly Patterns.IObserver<ProgressStatusObservable> m_oObserver;

			public CUnsubscriber(ProgressStatusObservable oObservable, Patterns.IObserver<ProgressStatusObservable> oObserver)
			{
				m_oObservable = oObservable;
				m_oObserver = oObserver;
			}

			public void Dispose()
			{
				lock (m_oObservable.m_aObservers)
				{
					m_oObservable.m_aObservers.Remove(m_oObserver);
				}
			}
		}
	}
}
