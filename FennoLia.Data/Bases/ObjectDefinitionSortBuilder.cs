using System;


namespace FennoLia.Data.Bases
{
	/// <summary>
	/// Encapsulates the 'ObjectDefinition' table
	/// </summary>
	/// <remarks>
	///		<para>Table Description: Stores Information on ObjectTypes used inside this Application</para></remarks>
	[CLSCompliant(true)]
	public class ObjectDefinitionSortBuilder : SqlSortBuilder<FennoLia.Entities.ObjectDefinitionColumn>
	{	
		
		/// <summary>
		///	Initializes a new instance of the <see cref="ObjectDefinitionSortBuilder"/> class.
		/// </summary>
		public ObjectDefinitionSortBuilder() : base() {}
	} // end SortBuilder
}  // end namespace
