/*
 * Holds a mutable pair of double coordinates that can be cloned and serialized under the keys "X"
 * and "Y".
 */
using System;
using System.Runtime.Serialization;

namespace DaltaTec
{
	/// <summary>
	/// POPointDouble represents a 2D point. Double version.
	/// </summary>
	[Serializable]
	public class POPointDouble : ISerializable, ICloneable 
	{
		#region Properties
		public double X { get { return m_X; } set { m_X = value; } }
		public double Y { get { return m_Y; } set { m_Y = value; } }
		#endregion

		#region Fields
		private double m_X = 0;
		private double m_Y = 0;
		#endregion

		#region Constructors
		public POPointDouble() 
		{
		}

		public POPointDouble(double _X, double _Y)
		{
			m_X = _X;
			m_Y = _Y;
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Called during deserialization; reads the keys GetObjectData writes, so a key renamed in
		/// one must be renamed in the other.
		/// </summary>
		public POPointDouble(SerializationInfo _info, StreamingContext _context)
		{
			m_X = _info.GetDouble("X");
			m_Y = _info.GetDouble("Y");
		}

		public void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			_info.AddValue("X", m_X);
			_info.AddValue("Y", m_Y);
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Creates a new clone of the object.
		/// </summary>
		/// <returns>Memberwise copy</returns>
		public object Clone() 
		{
			// A memberwise copy is complete here, since both fields are doubles and the clone
			// shares no state with this point.
			return this.MemberwiseClone();
		}
		#endregion
	}
}
