/*
 * A single-method contract for raising a value by a float amount.
 */
namespace ProgressBar{
	public interface IIncrementable {
		void IncrementValue(float inc);
	}
}
