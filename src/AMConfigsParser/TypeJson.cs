/*
 * Declares an enum with two values, ProjectInfo and BuildParams, used to tell apart two JSON
 * kinds.
 */
using UnityEngine;

namespace AMConfigsParser
{
	public enum TypeJson 
	{
		ProjectInfo,
		BuildParams
	}
}
