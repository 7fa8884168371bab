using System;

namespace belmeTix.AppCommon.Progress
{
    /// <summary>
    /// Fluent builder for the progress dialog: the setters return the same interface so calls can
    /// be chained before Show.
    /// </summary>
    public interface IShowProgress
    {
        /// <summary>
        /// Sets the window caption for the progress dialog
        /// </summary>
        /// <param name="windowCaption"></param>
        /// <returns></returns>
        IShowProgress WithWindowCaption(string windowCaption);

        /// <summary>
        /// Sets the message to be displayed during progress
        /// and overrides any previous messages
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        IShowProgress SetMessage(string message);

        /// <summary>
        /// Sets the progress window to remain open after done
        /// </summary>
        /// <returns></returns>
        IShowProgress PauseOnComplete();

        /// <summary>
        /// Display the progress window
        /// </summary>
        /// <returns></returns>
        bool Show();

        /// <summary>
        /// Closes the progress window
        /// </summary>
        /// <returns></returns>
        IShowProgress Close();

        /// <summary>
        /// Set action method to be executed on progress window
        /// This is mostly used to allow the main thread to execute code 
        /// on the showprogress thread
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        IShowProgress SetCallBackMethodTo(Action<ShowProgress> progress);

        /// <summary>
        /// Set the ShowProgress to failed (RED) since it does not set success
        /// automatically
        /// </summary>
        /// <returns></returns>
        IShowProgress SetFailed();

        /// <summary>
        /// Read and written by callers; SetFailed is the way to mark failure, since success is not
        /// set automatically when work ends.
        /// </summary>
        bool Success { get; set; }
    }
}
