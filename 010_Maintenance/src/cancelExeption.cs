/*
 * Declares an Exception subclass that adds no members of its own.
 */
using System;

namespace Maintenance
{
    class cancelExeption : Exception
    {
    }
}
