using System;
using System.Collections.Generic;

namespace NightmarePark.Tests
{
	// A Random for b4p.rnd whose Next(min, max) answers from a script kept for that range; the
	// last value of a script repeats, and a range with no script answers as a seeded Random.
	public class Dice : Random
	{
		private readonly Dictionary<string, Queue<int>> scripts = new Dictionary<string, Queue<int>>();

		public Dice() : base(1)
		{
		}

		public Dice Set(int min, int max, params int[] values)
		{
			scripts[min + ".." + max] = new Queue<int>(values);
			return this;
		}

		public override int Next(int min, int max)
		{
			Queue<int> values;
			if (scripts.TryGetValue(min + ".." + max, out values))
			{
				return values.Count > 1 ? values.Dequeue() : values.Peek();
			}
			return base.Next(min, max);
		}
	}
}
