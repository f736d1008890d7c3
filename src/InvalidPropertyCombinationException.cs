namespace BrineRix.WebControls
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception class indicating an invalid combination of properties exists.
	/// </summary>
	[Serializable()]
	public class InvalidPropertyCombinationException : System.Exception
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public InvalidPropertyCombinationException() : base("An invalid property combination exists.") 
		{ 
            //Nothing
		}

		/// <summary>
		/// Exception constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public InvalidPropertyCombinationException(string message) : base(message) 
		{ 
            //Nothing
		}

		/// <summary>
		/// Exception constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="inner">Inner exception message.</param>
		public InvalidPropertyCombinationException(string message, Exception inner) : base(message, inner) 
		{ 
            // Nothing
		}

        /// <summary>
        /// Exception constructor.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
		protected InvalidPropertyCombinationException(SerializationInfo info, StreamingContext context) : base(info, context) 
        { 
            // Nothing
        }
    }
}
