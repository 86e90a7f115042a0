using System.Collections.Generic;

namespace PrireNor.Commons.Collections
{
	/// <summary>
	/// A list of items in the order they were added.
	/// </summary>
	public class CList<T> : List<T>
	{
	}
}
