/*
 * Contracts for executable actions, with or without arguments, each exposing a settable Completed
 * flag.
 */
using UnityEngine;
using ScreenFaderComponents.Enumerators;

namespace ScreenFaderComponents.Actions
{
    public interface IAction
    {
        void Execute();

        bool Completed { get; set; }
    }

    public interface IParametrizedAction
    {
        void Execute(params object[] args);

        bool Completed { get; set; }
    }
}
