/*
 * Value kinds for plist entries, from scalars to arrays and dictionaries, coded 0–5.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public enum ISD_PlistValueTypes:int
{
	String = 0,
	Integer = 1,
	Float = 2,
	Boolean = 3,
	Array = 4,
	Dictionary = 5,
};
