using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using CyveDex.Channels;
using CyveDex.Values;

namespace CyveDex.Logic.Expressions
{
	/// <summary>
	/// Publishes the value of an arithmetic expression over other channels of its configuration,
	/// such as "TriangleWave + Noise", each time one of them changes. Text takes numbers, channel
	/// names, + - * / and parentheses. A name that finds no channel reads as NaN; Text that does
	/// not parse gives TypeMismatch.
	/// </summary>
	public class Expression : Channel
	{
		private string text = "";
		// The parsed Text in postfix order: numbers (double), channels (null for a name that
		// found none) and operators (char).
		private ArrayList program;
		private ArrayList operands = new ArrayList();
		private int position;

		[Category("Expression")]
		[Description("The expression to evaluate")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					OnPropertyChanged("Text");
				}
			}
		}

		public override void Connect()
		{
			base.Connect();
			Disconnect();
			program = new ArrayList();
			position = 0;
			try
			{
				ParseSum();
				if (position < text.Length) throw new FormatException("Unexpected '" + text[position] + "' in " + text);
			}
			catch (FormatException)
			{
				program = null;
				Value = Values.Values.TypeMismatch;
				return;
			}
			foreach (Channel operand in operands)
			{
				operand.ValueChanged += new ValueChangedEventHandler(Operand_ValueChanged);
			}
			Evaluate();
		}

		public override void Disconnect()
		{
			base.Disconnect();
			foreach (Channel operand in operands)
			{
				operand.ValueChanged -= new ValueChangedEventHandler(Operand_ValueChanged);
			}
			operands.Clear();
			program = null;
		}

		private void Operand_ValueChanged(IChannel sender, Value newVal)
		{
			Evaluate();
		}

		private void Evaluate()
		{
			ArrayList steps = program;
			if (steps == null) return;
			double[] stack = new double[steps.Count];
			int top = 0;
			foreach (object step in steps)
			{
				if (step is double) stack[top++] = (double)step;
				else if (step == null) stack[top++] = double.NaN;
				else if (step is Channel) stack[top++] = ((Channel)step).Value.ToDouble();
				else
				{
					double right = stack[--top];
					double left = stack[top - 1];
					switch ((char)step)
					{
						case '+': left += right; break;
						case '-': left -= right; break;
						case '*': left *= right; break;
						default: left /= right; break;
					}
					stack[top - 1] = left;
				}
			}
			Value = new Values.Double(stack[0]);
		}

		private void ParseSum()
		{
			ParseProduct();
			while (Next() == '+' || Next() == '-')
			{
				char op = text[position++];
				ParseProduct();
				program.Add(op);
			}
		}

		private void ParseProduct()
		{
			ParseFactor();
			while (Next() == '*' || Next() == '/')
			{
				char op = text[position++];
				ParseFactor();
				program.Add(op);
			}
		}

		private void ParseFactor()
		{
			char c = Next();
			int first = position;
			if (c == '(')
			{
				position++;
				ParseSum();
				if (Next() != ')') throw new FormatException("Missing ')' in " + text);
				position++;
			}
			else if (char.IsDigit(c) || c == '.')
			{
				while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.')) position++;
				program.Add(double.Parse(text.Substring(first, position - first), CultureInfo.InvariantCulture));
			}
			else if (char.IsLetter(c) || c == '_')
			{
				while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_')) position++;
				Channel operand = OnObjectSearch(text.Substring(first, position - first)) as Channel;
				program.Add(operand);
				if (operand != null) operands.Add(operand);
			}
			else throw new FormatException("Missing operand in " + text);
		}

		/// <summary>
		/// Skips spaces and returns the next character, or '\0' at the end of Text.
		/// </summary>
		private char Next()
		{
			while (position < text.Length && char.IsWhiteSpace(text[position])) position++;
			return position < text.Length ? text[position] : '\0';
		}
	}
}
