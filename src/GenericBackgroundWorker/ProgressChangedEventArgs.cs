/*
 * Immutable payload of a ProgressChanged event: a percentage passed through unchecked and a typed
 * user state, which is default(T) when ReportProgress gets only the percentage.
 */
namespace Vision.Forms.GenericBackgroundWorker
{
    using System;

    public sealed class ProgressChangedEventArgs<T> : EventArgs
    {
        #region Campos

        private int _progressPercentage;
        private T _userState;
        #endregion


        #region Construtores
        public ProgressChangedEventArgs(int progressPercentage, T userState)
        {
            _progressPercentage = progressPercentage;
            _userState = userState;
        }
        #endregion

        #region Propiedades
        public int ProgressPercentage
        {
            get { return _progressPercentage; }
        }

        public T UserState
        {
            get { return _userState; }
        }
        #endregion
    }
}
