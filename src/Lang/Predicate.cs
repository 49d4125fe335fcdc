namespace TALNEDEX.Psharp.Lang
{
    /// <summary>
    /// A goal, or one step of one. exec() runs it and returns the next goal to run; cont is the
    /// goal that follows it on success. Static instances are shared, so the engine is the one
    /// running on this thread.
    /// </summary>
    public abstract class Predicate
    {
        public Predicate cont;

        protected Prolog engine { get { return Prolog.current; } }

        public abstract Predicate exec();
        public abstract void setArgument(Term[] args, Predicate cont);
        public abstract int arity();
    }
}
