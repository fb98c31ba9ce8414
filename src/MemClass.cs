/*
 * Builds MemTarget objects, each owning an array of MemInnerTarget whose stored values equal their
 * indexes, then calls GC.Collect between allocation phases while printing each phase to the
 * console. Nothing is read back from the objects, so each phase only changes what is on the heap.
 */
using System;

namespace MemApp
{
	public class MemInnerTarget
	{
		private int m_Value=0;
		public void SetValue(int y)
		{
			this.m_Value=y;
		}
		public int GetValue()
		{
			return(this.m_Value);
		}
	}
	public class MemTarget
	{
		private int m_Count;
		private MemInnerTarget[] m_InnerTargets;
		public MemTarget(int i)
		{
			this.m_Count=i;
			// The array length equals i, so MemTarget(0) holds an empty array.
			this.m_InnerTargets=new MemInnerTarget[i];
			for(int j=0;j<i;j++)
			{
				this.m_InnerTargets[j]=new MemInnerTarget();
				this.m_InnerTargets[j].SetValue(j);
			}
		}

		public override string ToString()
		{
			// For MemTarget(2) this returns "Values: 2 Inner[0]==0 Inner[1]==1 ".
			string s="Values: "+this.m_Count+" ";
			for(int i=0;i<this.m_Count;i++)
			{
				s+="Inner["+i+"]=="+this.m_InnerTargets[i].GetValue()+" ";
			}
			return(s);
		}
	}
	class MemClass
	{
		private static void Main(string[] args)
		{
			Console.WriteLine("Creating a bunch of objects...");
			int i;
			for(i=0;i<100;i++)
			{
				// Each instance is assigned only to a loop-local variable.
				MemTarget mt=new MemTarget(10);
			}
			Console.WriteLine("Creating a single object...");
			MemTarget t=new MemTarget(1);
			Console.WriteLine("First GC");
			GC.Collect();
			
			Console.WriteLine("Creating an array of objects...");
			MemTarget[] ta=new MemTarget[5];
			for(i=0;i<5;i++)
			{
				// Element i gets i inner targets, from zero up to four.
				ta[i]=new MemTarget(i);
			}
			Console.WriteLine("Second GC");           
			GC.Collect();

			Console.WriteLine("Third GC");           
			GC.Collect();

			Console.WriteLine("Creating an unreferenced exception object...");
			// The exception is constructed but never thrown.
			ArithmeticException arithmeticException=new ArithmeticException("Not enough math used!");

			Console.WriteLine("Fourth GC");
			GC.Collect();
			Console.WriteLine("Finished, press the ENTER key to continue...");
			Console.ReadLine();
		}
	}
}
