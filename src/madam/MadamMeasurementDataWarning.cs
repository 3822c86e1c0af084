/*
 * Gathers distinct validation warning messages, then Throw raises this same instance only if any
 * were added; Message joins them with "; " or falls back to the base message when the list is
 * empty.
 */
using System;
using System.Collections;
using core.res;

namespace madam {
	/// <summary>
	/// A warning raised during a measurement data validation.
	/// </summary>
	public class MadamMeasurementDataWarning : core.SIWarning {
		private Object m_MeasurementData;

		/// <summary>
		/// Gets or sets the measurement data to which the warning belong.
		/// </summary>
		public Object MeasurementData {
			get {
				return m_MeasurementData;
			}
			set {
				m_MeasurementData = value;
			}
		}

		protected ArrayList m_Errors = new ArrayList();

		public MadamMeasurementDataWarning() : base() {}
		public MadamMeasurementDataWarning(IGUIText message) : base(message) {}
		/// <summary>
		/// The thrown warning's list stays empty, so its Message is the base message.
		/// </summary>
		public static void Raise(IGUIText message) {
			throw new MadamMeasurementDataWarning(message);
		}

		public void AddWarning(IGUIText message) {
			// Contains uses equality, so an equal message is stored only once.
			if (m_Errors.Contains(message))	return;
			m_Errors.Add(message);
		}

		public void Throw() {
			if (m_Errors.Count <= 0)	return;
			throw this;
		}

		public override IGUIText Message {
			get {
				if (m_Errors.Count == 0)
					return base.Message;
				GUITextBuilder builder = new GUITextBuilder();
				// The separator is added before every message but the first, so A and B give "A;
				// B".
				bool separate = false;
				foreach (IGUIText message in m_Errors) {
					if (separate)
						builder.Append("; ");
					builder.Append(message);
					separate = true;
				}
				return builder;
			}
		}
	}
}
