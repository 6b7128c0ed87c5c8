/*
 * Two plain data holders: an incoming request with a selection flag, and a friend's id, first name
 * and image URL; every field starts null or false.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequestData {
	public string SenderName = null;
	public string SenderID = null;
	public string AskingFor = null;
	public string RequestID = null;
	public bool IsSelected = false;
	}
	
	
	
	public class FriendsDetails{
	public string ID = null;
	public string FirstName = null;
	public string ImageURL = null;
	}
