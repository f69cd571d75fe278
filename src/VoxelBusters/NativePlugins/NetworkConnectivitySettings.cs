/*
 * Stores serializable values for a connectivity check: a host name string plus two separate
 * groups, one for the editor and one for Android, each with a timeout, a retry count and a polling
 * gap. The constructor fills both groups so they are non-null when the object is built in code.
 * Unity serialization can later overwrite these fields. Every property is a plain pass-through
 * with no validation.
 */
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	[System.Serializable]
	public class NetworkConnectivitySettings
	{
		#region Fields

		/// <summary>
		/// This default applies only until a serialized or assigned value replaces it. The setter
		/// accepts any string, including null or empty.
		/// </summary>
		[SerializeField]
		private 	string				m_hostName 					= "http://www.google.com";

		[SerializeField]
		private 	EditorSettings		m_editor; 						

		[SerializeField]
		private 	AndroidSettings		m_android;

		#endregion
		
		#region Constructors

		/// <summary>
		/// The groups are assigned through the properties. The nested classes' field initializers
		/// then supply the defaults of 60, 2 and 2f.
		/// </summary>
		public NetworkConnectivitySettings ()
		{
			Android			= new AndroidSettings();
			Editor			= new EditorSettings();
		}

		#endregion

		#region Properties
		
		public string HostName
		{
			get 
			{
				return m_hostName;
			}
			set 
			{
				m_hostName = value;
			}
		}

		public EditorSettings Editor
		{
			set 
			{
				m_editor	= value;
			}
			get 
			{
				return m_editor;
			}
		}

		public AndroidSettings Android
		{
			set 
			{
				m_android	= value;
			}
			get 
			{
				return m_android;
			}
		}

		#endregion
		
		#region Nested type
		
		[System.Serializable]
		public class EditorSettings
		{
			#region Fields
			
			[SerializeField]
			private 	int			m_timeOutPeriod 				= 60;
			
			[SerializeField]
			private 	int			m_maxRetryCount					= 2;
			
			
			/// <summary>
			/// Only this value is a float, so fractional gaps such as 0.5 are allowed, while the
			/// timeout and retry count are whole numbers.
			/// </summary>
			[SerializeField]
			private		float		m_timeGapBetweenPolling			= 2f;
			
			#endregion

			#region Constructors

			#endregion

			#region Properties
			
			public int TimeOutPeriod
			{
				get 
				{
					return m_timeOutPeriod;
				}
				set 
				{
					m_timeOutPeriod = value;
				}
			}

			public int MaxRetryCount
			{
				get 
				{
					return m_maxRetryCount;
				}
				set 
				{
					m_maxRetryCount = value;
				}
			}

			public float TimeGapBetweenPolling
			{
				get 
				{
					return m_timeGapBetweenPolling;
				}
				set 
				{
					m_timeGapBetweenPolling = value;
				}
			}
			#endregion
		}
		
		/// <summary>
		/// This class repeats the fields and defaults of EditorSettings but is a separate type, so
		/// editing one group never changes the other.
		/// </summary>
		[System.Serializable]
		public class AndroidSettings
		{
			#region Fields
			
			[SerializeField]
			private 	int			m_timeOutPeriod 				= 60;
			
			[SerializeField]
			private 	int			m_maxRetryCount					= 2;

			[SerializeField]
			private		float		m_timeGapBetweenPolling			= 2f;
			#endregion
			
			#region Constructors
			
			#endregion
			
			#region Properties
			
			public int TimeOutPeriod
			{
				get 
				{
					return m_timeOutPeriod;
				}
				set 
				{
					m_timeOutPeriod = value;
				}
			}
			
			public int MaxRetryCount
			{
				get 
				{
					return m_maxRetryCount;
				}
				set 
				{
					m_maxRetryCount = value;
				}
			}

			public float TimeGapBetweenPolling
			{
				get 
				{
					return m_timeGapBetweenPolling;
				}
				// Like the other setters, this one stores zero or negative values unchanged.
				set 
				{
					m_timeGapBetweenPolling = value;
				}
			}
			#endregion
		}
		
		#endregion
	}
}
