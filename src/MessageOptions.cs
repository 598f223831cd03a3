/*
 * Groups serializable lists of message strings, ValueType tags and values of each supported kind;
 * the lists are separate, and nothing here keeps their lengths or indices in step.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MessageOptions{  
	public List<string> message = new List<string>();
	public List<ValueType> type = new List<ValueType>();
	public List<Object> obj = new List<Object>();
	public List<string> text = new List<string>();
	public List<float> num = new List<float>();
	public List<Vector2> vect2 = new List<Vector2>();
	public List<Vector3> vect3 = new List<Vector3>();
	
	public enum ValueType{
		None,
		Object,
		Text,
		Numeric,
		Vector2,
		Vector3
	};	
}
