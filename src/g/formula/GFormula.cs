/*
 * Evaluates named formulas from a table with a recursive-descent parser. Load swaps in the
 * id-to-formula map. Each evaluation builds a fresh GFormula holding the text, a read position and
 * the arguments, so no parse state is shared between calls. ParseSum, ParseProduct, ParsePower and
 * ParseUnary each handle one precedence level and call down to the next, all moving m_Pos forward
 * through Take.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using g.txt;
using static g.txt.TXTFactory;

namespace g.formula
{
	/// <summary>
	/// Evaluates the formula table. An expression uses numbers, the arguments a, b, c... in the
	/// order they are passed (one not passed is 0), + - * / ^, parentheses and min(x,y), max(x,y),
	/// floor(x), ceil(x).
	/// </summary>
	public class GFormula
	{
		private static Dictionary<string, string> m_Formulas = new Dictionary<string, string>();

		private string m_Text;
		private int m_Pos;
		private int[] m_Args;

		public static void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTformula());
			// Filled apart and assigned at the end, so an evaluation during a load sees the old
			// table; a repeated id keeps its last row.
			Dictionary<string, string> formulas = new Dictionary<string, string>();
			foreach (TXTformula row in storage.GetList<TXTformula>())
			{
				formulas[row.id] = row.formula;
			}
			m_Formulas = formulas;
		}

		public static double runFormula(string key)
		{
			return Evaluate(key, new int[0]);
		}

		public static int runIntFormula(string key, params int[] args)
		{
			// The cast truncates toward zero: 7.9 gives 7, -7.9 gives -7.
			return (int)Evaluate(key, args);
		}

		private static double Evaluate(string key, int[] args)
		{
			GFormula formula = new GFormula();
			// Spaces are removed once here so the parser never has to skip them; an unknown key
			// throws KeyNotFoundException.
			formula.m_Text = m_Formulas[key].Replace(" ", string.Empty);
			formula.m_Args = args;
			double value = formula.ParseSum();
			// A leftover character, as the ')' in "1)", means the expression did not parse whole.
			if (formula.m_Pos != formula.m_Text.Length)
			{
				throw new FormatException("formula " + key + ": unexpected '" + formula.m_Text[formula.m_Pos] + "'");
			}
			return value;
		}

		private bool Take(char c)
		{
			if (m_Pos < m_Text.Length && m_Text[m_Pos] == c)
			{
				m_Pos++;
				return true;
			}
			return false;
		}

		private double ParseSum()
		{
			double value = ParseProduct();
			while (true)
			{
				if (Take('+'))
				{
					value += ParseProduct();
				}
				else if (Take('-'))
				{
					value -= ParseProduct();
				}
				else
				{
					return value;
				}
			}
		}

		private double ParseProduct()
		{
			double value = ParsePower();
			while (true)
			{
				if (Take('*'))
				{
					value *= ParsePower();
				}
				else if (Take('/'))
				{
					value /= ParsePower();
				}
				else
				{
					return value;
				}
			}
		}

		private double ParsePower()
		{
			double value = ParseUnary();
			// Recursing for the exponent makes ^ right-associative: 2^3^2 is 2^9 = 512.
			if (Take('^'))
			{
				value = Math.Pow(value, ParsePower());
			}
			return value;
		}

		private double ParseUnary()
		{
			// Minus is taken below ^, so -2^2 is (-2)^2 = 4.
			if (Take('-'))
			{
				return -ParseUnary();
			}
			if (Take('('))
			{
				double value = ParseSum();
				Expect(')');
				return value;
			}
			int start = m_Pos;
			if (m_Pos < m_Text.Length && (char.IsDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '.'))
			{
				while (m_Pos < m_Text.Length && (char.IsDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '.'))
				{
					m_Pos++;
				}
				return double.Parse(m_Text.Substring(start, m_Pos - start), CultureInfo.InvariantCulture);
			}
			// Anything else is read as a name; a character that is neither digit, dot nor letter
			// gives an empty name, which then fails in Expect('(').
			while (m_Pos < m_Text.Length && char.IsLetter(m_Text[m_Pos]))
			{
				m_Pos++;
			}
			string name = m_Text.Substring(start, m_Pos - start);
			if (name.Length == 1)
			{
				int index = name[0] - 'a';
				// Argument a is index 0; with args [5, 7], c reads 0.
				return index < m_Args.Length ? m_Args[index] : 0;
			}
			Expect('(');
			double x = ParseSum();
			// With one argument y stays 0, so min(x) is min(x,0); floor and ceil ignore y.
			double y = 0;
			if (Take(','))
			{
				y = ParseSum();
			}
			Expect(')');
			switch (name)
			{
				case "min":
					return Math.Min(x, y);
				case "max":
					return Math.Max(x, y);
				case "floor":
					return Math.Floor(x);
				case "ceil":
					return Math.Ceiling(x);
			}
			throw new FormatException("unknown function " + name);
		}

		private void Expect(char c)
		{
			if (!Take(c))
			{
				throw new FormatException("formula: expected '" + c + "' at " + m_Pos + " in " + m_Text);
			}
		}
	}
}
