using System;

namespace BizAgi.Commons.Patterns
{
	/// <summary>
	/// Notifies its subscribed observers; disposing what Subscribe returns unsubscribes.
	/// </summary>
	public interface IObservable<T>
	{
		IDisposable Subscribe(IObserver<T> observer);
	}
}
