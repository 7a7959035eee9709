/*
 * Three line-drawing states, Moving, Deleted and Fix, with implicit values 0, 1 and 2.
 */
using UnityEngine;

public enum DrawLineState { 
	Moving, Deleted, Fix
}
