/*
 * A single-method contract for lowering a value by a float amount.
 */
namespace ProgressBar{
	public interface IDecrementable {
		void DecrementValue(float dec);
	}
}
