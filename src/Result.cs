/*
 * Declares two shared static Result slots, OK and ERROR, and nothing else.
 */
using UnityEngine;

public class Result
{
	public static Result OK;

	public static Result ERROR;
}
