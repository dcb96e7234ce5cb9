/*
 * Helper types for the progress bar: a serializable parameterless UnityEvent for completion
 * callbacks, a min/max width pair, and a holder that reports a value against its maximum in raw,
 * normalized and percent forms.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ProgressBar{
	namespace Utils{
		[System.Serializable]
		public class OnCompleteEvent : UnityEvent {

		}

		public class FillerProperty{

			public float MaxWidth;
			public float MinWidth;

			public FillerProperty(float Min, float Max){
				this.MinWidth = Min;
				this.MaxWidth = Max;
			}
		}

		public class ProgressValue{
			
			private float m_Value;
			private float m_MaxValue;


			public ProgressValue(float value, float MaxValue){
				this.m_Value = value;
				this.m_MaxValue = MaxValue;
			}

			public void Set(float newValue){
				this.m_Value = newValue;
			}

			public float AsFloat{
				get{ return m_Value;}
			}

			public int AsInt{
				get{ return (int) m_Value;}
			}

			public float Normalized{
				// Divides by the maximum given at construction, so value 30 with max 120 gives
				// 0.25 and PercentAsFloat gives 25.
				get { return m_Value/m_MaxValue;}
			}

			public float PercentAsFloat{
				get { return Normalized * 100;}
			}

			public float PercentAsInt{
				// Truncates yet returns a float, so 33.9 becomes 33.
				get { return (int) PercentAsFloat;}
			}

		}

	}
		
}
