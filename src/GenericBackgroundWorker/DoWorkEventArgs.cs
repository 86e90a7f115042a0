/*
 * Carries the run argument into a DoWork handler and the handler's answer back out: the handler
 * sets Result or the inherited Cancel flag, which BackgroundWorker checks first and which makes it
 * discard Result.
 */
namespace Vision.Forms.GenericBackgroundWorker
{
    #region Using Directives

    using System.ComponentModel;

    #endregion
    public sealed class DoWorkEventArgs<TArgument, TResult> : CancelEventArgs
    {
        #region Campos

        private TArgument _argument;
        private TResult _result;
        #endregion

        #region Construtores
        public DoWorkEventArgs(TArgument argument)
        {
            Argument = argument;
        }
        #endregion

        #region Propiedades

        public TArgument Argument
        {
            get { return _argument; }
            private set { _argument = value; }
        }

        public TResult Result
        {
            get { return _result; }
            set { _result = value; }
        }
        #endregion
    }
}
