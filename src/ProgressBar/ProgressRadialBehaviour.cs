/*
 * Animates a radial Image fill toward a target stored as a 0–1 fraction, while callers set or step
 * that target in percent. Value, SetFillerSizeAsPercentage, IncrementValue and DecrementValue
 * change only the target m_Value. Each Update moves TransitoryValue toward it by ProgressSpeed per
 * second and draws it through SetFillerSize. When the fill reaches 1 and TriggerOnComplete is set,
 * the serialized OnCompleteMethods event fires.
 */
using UnityEngine;
using UnityEngine.UI;
using ProgressBar.Utils;

namespace ProgressBar{
	[RequireComponent (typeof (Image))]
	public class ProgressRadialBehaviour : MonoBehaviour, IIncrementable, IDecrementable {

		private Image m_Fill;
		private float m_Value;

		[SerializeField]
		private Text m_AttachedText;

		public float ProgressSpeed;
		public bool TriggerOnComplete;

		[SerializeField]
		private OnCompleteEvent OnCompleteMethods;




		public float Value
		{
			get
			{
				// Reports the target, not the animated fill, as a whole percent, so 0.456 gives
				// 46.
				return Mathf.Round (m_Value * 100);
			}

			set
			{
				SetFillerSizeAsPercentage (value);
			}
		}


		public float TransitoryValue
		{
			get;
			
			private set;
		}

		//BOOL
		public bool isDone
		{
			// Exact comparison works because the setters clamp the target to exactly 1.
			get{return m_Value == 1;}
		}

		public bool isPaused
		{
			// True once the animated fill has caught up with the target.
			get{return TransitoryValue == m_Value;}
		}

		void Start () {
			m_Fill = GetComponent<Image> ();
			TransitoryValue = 0;
			// Starts from an empty fill even if a target was set earlier; Update then animates up
			// to it.
			SetFillerSize (TransitoryValue);
		}

		void Update () {
			if (TransitoryValue != m_Value) {
				float signedValue = m_Value - TransitoryValue;

				if (signedValue > 0) {
					// With speed 0.5 and target 1, a fill of 0.9 and deltaTime 0.3 step to 1.05,
					// which is then snapped back to 1.
					TransitoryValue += ProgressSpeed * Time.deltaTime;

					if (TransitoryValue >= m_Value) {
						TransitoryValue = m_Value;
					}
				} else if (signedValue < 0) {
					TransitoryValue -= ProgressSpeed * Time.deltaTime;

					if (TransitoryValue <= m_Value) {
						TransitoryValue = m_Value;
					}
				}

				if (TransitoryValue >= 1) {
					TransitoryValue = 1;
				}
				else if (TransitoryValue < 0) {
					TransitoryValue = 0;
				}
					
				SetFillerSize (TransitoryValue);

				// The outer check fails once the fill equals the target, so this fires only on the
				// frame the fill arrives at 1.
				if (TriggerOnComplete == true && isPaused == true && isDone == true) {
					OnComplete ();
				}
			}

		}


		public void SetFillerSize(float fill){

			if (m_AttachedText) {
				// The label rounds the drawn fraction, so 0.334 shows 33 %.
				m_AttachedText.text = Mathf.RoundToInt (fill * 100).ToString () + " %";
			}

			m_Fill.fillAmount = fill;
		}

		public void SetFillerSizeAsPercentage(float Percent){
			// Input is in percent: 150 clamps to 1 and -20 clamps to 0.
			m_Value = Percent/100;

			if (m_Value < 0) {
				m_Value = 0;
			} 
			else if(m_Value > 1){
				m_Value = 1;
			}
		}

		public void OnComplete(){
			OnCompleteMethods.Invoke ();
		}

		public void IncrementValue(float inc){
			// Increments clamp only at the top and decrements only at the bottom.
			m_Value = m_Value + (inc/100);

			if(m_Value > 1){
				m_Value = 1;
			}
		}

		public void DecrementValue(float dec){
			m_Value = m_Value - (dec/100);

			if(m_Value < 0){
				m_Value = 0;
			}
		}

	}

}
