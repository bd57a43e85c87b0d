/*
 * Plain mutable struct of two int fields; its default is Start 0, End 0.
 */
using System;

namespace Pelretro.ScanTools
{
    public struct Range
    {
        public int Start;
        public int End;
    }
}
