/*
 * Maps an operator string such as ">=" to a test of a against b, so Create(">=")(5, 3) is true;
 * any other string, including "==", throws ArgumentException.
 */
using System;

public static class SkillCompareFuncCreator
{
	public static Func<int, int, bool> Create(string op)
	{
		switch (op)
		{
		case "=":
			return (a, b) => a == b;
		case "!=":
			return (a, b) => a != b;
		case ">":
			return (a, b) => a > b;
		case "<":
			return (a, b) => a < b;
		case ">=":
			return (a, b) => a >= b;
		case "<=":
			return (a, b) => a <= b;
		default:
			throw new ArgumentException("unknown compare operator: " + op);
		}
	}
}
