using System;

namespace BizAgi.Commons.Patterns
{
	/// <summary>
	/// Receives the notifications of an IObservable it subscribed to.
	/// </summary>
	public interface IObserver<T>
	{
		void OnNext(T value);
		void OnCompleted();
		void OnError(Exception error);
	}
}
