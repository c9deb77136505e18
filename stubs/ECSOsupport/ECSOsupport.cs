// Stand-in for ECSOsupport, the maker's support program: says whom it runs for, then waits until closed or killed.
using System;
using System.Threading;

static class ECSOsupport
{
    static void Main(string[] args)
    {
        Console.WriteLine("ECSOsupport is running for " + string.Join(" ", args));
        Thread.Sleep(Timeout.Infinite);
    }
}
