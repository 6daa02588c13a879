using System;
using System.Collections;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web.Caching;
using System.Collections.Generic;
using System.Security.Principal;

using System.Xml.XPath;
using System.Xml.Xsl;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using FennoLia.Entities;
using System.Web.Security;
namespace FennoLia.Data.Bases
{
	#region DeepSessionEventArgs

	/// <summary>
	/// Provides data for the OnFilter event
	/// </summary>
	public class DeepSessionEventArgs
	{
		/// <summary>
		/// Stays null unless a session is passed to a constructor or assigned later.
		/// </summary>
		private DeepSession deepSession = null;
		
		/// <summary>
		/// The narrower constructors pass null for whichever of entity or list they omit, so
		/// handlers must check both.
		/// </summary>
		private IList currentEntityList = null;
		private IEntity currentEntity = null;
		/// <summary>
		/// Type Property Key
		/// </summary>
		private string currentTypePropertyKey = null;

		/// <summary>
		/// Cancel and Skip start as false, so a handler has to set them to stop or skip the current
		/// step.
		/// </summary>
		private bool cancel;
		
		private bool skip;
		
		/// <summary>
		/// Typed as System.Enum so that one args class can carry either a DeepLoadType or a
		/// DeepSaveType value.
		/// </summary>
		private System.Enum deepTypeValue;
		
		/// <summary>
		/// Create a new DeepSessionEventArgs
		/// </summary>
		public DeepSessionEventArgs() {}
		
		/// <summary>
		/// Create a new DeepSessionEventArgs
		/// </summary>
		public DeepSessionEventArgs(DeepSession deepSession, string currentTypePropertyKey, System.Enum deepTypeValue, IEntity entity, IList list)
		{
			this.DeepSession = deepSession;
			
			CurrentTypePropertyKey = currentTypePropertyKey;
			CurrentEntity = entity;
			CurrentEntityList = list;
			
			
			DeepTypeValue = deepTypeValue;
		}
		
		/// <summary>
		/// List-only overload, which leaves CurrentEntity null.
		/// </summary>
		public DeepSessionEventArgs(DeepSession deepSession, string currentTypePropertyKey, System.Enum deepTypeValue, IList list) : this(deepSession, currentTypePropertyKey, deepTypeValue, null, list) {}
		/// <summary>
		/// Entity-only overload, which leaves CurrentEntityList null.
		/// </summary>
		public DeepSessionEventArgs(DeepSession deepSession, string currentTypePropertyKey, System.Enum deepTypeValue, IEntity entity) : this(deepSession, currentTypePropertyKey, deepTypeValue, entity, null) {}
		
		/// <summary>
		/// Deep Session Object used in the Deep Load/Save Operation
		/// </summary>
		public DeepSession DeepSession
		{
			get { return deepSession; }
			set { deepSession = value; }
		}
		
		
		/// <summary>
		/// Current entity being process for loading
		/// </summary>
		/// <remarks>
		/// Can be null if the DeepLoad/DeepSave is is not an object of IList type
		/// </remarks>
		public IEntity CurrentEntity
		{
			get { return currentEntity; }
			set { currentEntity = value; }
		}
		
		/// <summary>
		/// Current list being process for saving
		/// </summary>
		/// <remarks>
		/// Can be null if the DeepLoad/DeepSave is not an object of IList type
		/// </remarks>
		public IList CurrentEntityList
		{
			get { return currentEntityList; }
			set { currentEntityList = value; }
		}
		
		/// <summary>
		/// Key string used to track the POCO entity type that is of some IList in the current hierarchy
		/// </summary>
		public string CurrentTypePropertyKey
		{
			get { return currentTypePropertyKey; }
			set { currentTypePropertyKey = value; }
		}

		/// <summary>
		/// Depth level of the current Deep Load/Save operation
		/// </summary>
		public System.Enum DeepTypeValue
		{
			get { return deepTypeValue; }
			set { deepTypeValue = value; }
		}
		
		/// <summary>
		/// Boolean value used to determined whether to cancel the
		/// Deep Load/Save operation. Set to true to cancel.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
		
		/// <summary>
		/// Boolean value used to determined whether to skip the entity being deeploaded if the object(entity) already exists in the hierarchy .
		/// </summary>
		/// <remarks>
		/// Note:: This flag does not have any effect on hierarchies that exist after the entity that is being skipped.
		/// </remarks>
		public bool Skip
		{
			get { return skip; }
			set { skip = value; }
		}
	}

	#endregion DeepSessionEventArgs
	#region CommandEventArgs
	
	/// <summary>
	/// Provides data for the OnCommandCreated event
	/// </summary>
	public class CommandEventArgs
	{
		private System.Data.Common.DbCommand command;
		
		/// <summary>
		/// Null unless supplied, and the command constructors always pass one.
		/// </summary>
		private string methodName = null;
		
		private IList currentEntityList = null;
		private IEntity currentEntity = null;
		
		/// <summary>
		/// Create a new CommandEventArgs
		/// </summary>
		public CommandEventArgs() {}
		
		/// <summary>
		/// Create a new CommandEventArgs
		/// </summary>
		public CommandEventArgs(System.Data.Common.DbCommand command, string methodName, IEntity entity, IList list)
		{
			// All other constructors chain here with null for the parts they omit, so Command may
			// be null only if the caller passes null.
			Command = command;
			
			MethodName = methodName;
			CurrentEntity = entity;
			CurrentEntityList = list;
		}
		
		/// <summary>
		/// Create a new CommandEventArgs
		/// </summary>
		public CommandEventArgs(System.Data.Common.DbCommand command, string methodName, IList list) : this(command, methodName, null, list) {}
		
		/// <summary>
		/// Create a new CommandEventArgs
		/// </summary>
		public CommandEventArgs(System.Data.Common.DbCommand command, string methodName) : this(command, methodName, null, null) {}
		
		/// <summary>
		/// Create a new CommandEventArgs
		/// </summary>
		public CommandEventArgs(System.Data.Common.DbCommand command, string methodName, IEntity entity) : this(command, methodName, entity, null) {}
		
		/// <summary>
		/// Database Command Object
		/// </summary>
		public System.Data.Common.DbCommand Command
		{
			get { return command; }
			set { command = value; }
		}
		
		/// <summary>
		/// Name of the methodname that invoked the OnCommandCreated event
		/// </summary>
		public string MethodName
		{
			get { return methodName; }
			set { methodName = value; }
		}
		
		/// <summary>
		/// Current entity being process, null if the method needing hooking at the commandCreated level does not deal with entities
		/// </summary>
		public IEntity CurrentEntity
		{
			get { return currentEntity; }
			set { currentEntity = value; }
		}
		
		/// <summary>
		/// Current list being process, null if the method needing hooking at the commandCreated level does not deal with entity lists
		/// </summary>
		public IList CurrentEntityList
		{
			get { return currentEntityList; }
			set { currentEntityList = value; }
		}
	}
	
	#endregion CommandEventArgs	
} // End Namespace
