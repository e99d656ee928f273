using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
	A data type that holds multiple XMLNodes used for read and and write data to an xml file
*/
public class XMLNodeList : ArrayList 
{
	/** 
		Basic Contructor that creates a default ArrayList
	*/
	public XMLNodeList() : base()
	{	
	}
	
	/** 
		Takes the last XMLNode from the list and removes both if found
		@return The last element of the list or null if it does not exist
	*/
	public XMLNode Pop()
	{
		XMLNode node = null;
		if(this.Count == 0)
			return node;
		// Remove drops the first matching reference. If the same node sits in the list twice, the
		// earlier copy is removed and the last one stays.
		node = (XMLNode)this[this.Count - 1];
		this.Remove(node);
		return node;
	}
	
	/** 
		Adds an XMLNode to the end of the list 
		@param item The XMLNode to be pushed into the list
		@return Returns the count of this list
	*/
	public int Push(XMLNode item)
	{
		// Returns the count after adding, so the first push returns 1.
		this.Add(item);
		return this.Count;
	}
}
