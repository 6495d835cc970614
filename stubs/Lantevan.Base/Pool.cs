// Stand-in for the maker's generic object pool (Lantevan.Base.Pool<T>): free elements are reused, new ones come from the
// creation function; WhenBusy runs on each element handed out, WhenFree on each element given back.
using System;
using System.Collections.Generic;

namespace Lantevan.Base
{
	public class Pool<T>
	{
		readonly Func<T> creationHandler;
		readonly List<T> free = new List<T>();
		readonly List<T> busy = new List<T>();
		public Action<T> WhenBusy;
		public Action<T> WhenFree;

		public Pool(Func<T> creationHandler) { this.creationHandler = creationHandler; }

		public T GetFreeElement()
		{
			T e;
			if (free.Count > 0) { e = free[free.Count - 1]; free.RemoveAt(free.Count - 1); }
			else e = creationHandler();
			busy.Add(e);
			if (WhenBusy != null) WhenBusy(e);
			return e;
		}

		public void FreeElement(T e)
		{
			if (!busy.Remove(e)) return;
			free.Add(e);
			if (WhenFree != null) WhenFree(e);
		}

		public void FreeAll()
		{
			foreach (T e in busy.ToArray()) FreeElement(e);
		}
	}
}
