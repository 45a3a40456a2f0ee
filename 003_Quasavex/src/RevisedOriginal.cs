
/*
 * Holds an original value and a duplicate of it; the one-argument constructor's cast fails unless
 * T implements IDuplicatable<T>.
 */
namespace Quasavex
{
	public class RevisedOriginal<T>
	{
		public T Original = default(T);
		public T Revised = default(T);

		public RevisedOriginal(T original)
		{
			this.Original = original;
			this.Revised = ((IDuplicatable<T>)original).Duplicate();
		}

		public RevisedOriginal()
		{ }
	}
}
