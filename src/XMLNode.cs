using UnityEngine;
using System.Collections;

/**
	Data structure that represents a node in an XML tree
*/
public class XMLNode : Hashtable 
{
	/**
		Contructor for an xml node, currently containing no data
	*/
	public XMLNode(){}
	
	/** 
		Accesser for XMLNodeLists, XMLNodes, and values contained in a tree structure
		@param path A string consisting of keys split by the char '>' to access given elements
		@return A membe of this node either cast as the appropriate object or as an object
	 */
	public XMLNodeList GetNodeList(string path) 
	{
		return GetObject(path) as XMLNodeList;
	}
	
	/** 
		Accesser for XMLNodeLists, XMLNodes, and values contained in a tree structure
		@param path A string consisting of keys split by the char '>' to access given elements
		@return A membe of this node either cast as the appropriate object or as an object
	 */
	public XMLNode GetNode(string path)
	{
		return GetObject(path) as XMLNode;
	}
	
	/** 
		Accesser for XMLNodeLists, XMLNodes, and values contained in a tree structure
		@param path A string consisting of keys split by the char '>' to access given elements
		@return A membe of this node either cast as the appropriate object or as an object
	 */
	public string GetValue(string path)
	{
		return GetObject(path) as string;
	}
	
	/** 
		Tree traversal called externally via this classes acceser functions. Path is split by the '>' character and the elements attempts to be traverse the
		tree of nodes. 
		@param path A string consisting of keys split by the char '>' to access given elements
		@return Will return XMLNodeList, XMLNode, or a string representing data depending on the last key being accessed. If no data was found at location
		        or an incorrect path was given, null will be returned;
	*/
	private object GetObject(string path)
	{
		// Segments alternate between keys and list indexes. After a key that yields an
		// XMLNodeList, the next segment must be an integer index.
		string[] nodeNames = path.Split('>');
		XMLNode currentNode = this;
		XMLNodeList currentNodeList = null;
		
		bool nodeListFound = false;
		object result;
		for(int i = 0; i < nodeNames.Length; i++)
		{
			if(nodeListFound)
			{
				// int.Parse throws on a non-numeric segment. An index past the end throws
				// ArgumentOutOfRangeException.
				currentNode = (XMLNode)currentNodeList[int.Parse(nodeNames[i])];
				result = currentNode;
				nodeListFound = false;
			}
			else
			{	
				// A missing key gives null from the Hashtable indexer, and that null is returned
				// below.
				result = currentNode[nodeNames[i]];
				if(result is XMLNodeList)
				{
					currentNodeList = (XMLNodeList)result; 
					nodeListFound = true;
				}
				else
				{
					// A non-list result ends the walk at once, so any later path segments are
					// ignored.
					return result;
				}
			}
		}
		
		// A path ending on a key returns the list. A path ending on an index returns the node.
		if(nodeListFound)
		{
			return currentNodeList;
		}
		return currentNode;
	}
}
