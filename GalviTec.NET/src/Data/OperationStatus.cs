/*
 * Turns three kinds of result code into one immutable, readable status: this library's
 * OperationResult, ModelOpenResult and ZoneOperationResult. Each From overload sets its own
 * success rule and picks a user message, and every overload records the code's enum name as Code.
 * The constructor swaps null text for empty strings, so readers of Category, Code and Message
 * never get null. ToString puts the category before the message when there is one.
 */
using System;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A readable form of a manager's last result (its LastOperationStatus): which manager
    /// (<see cref="Category"/>), the result code as text, whether it succeeded, and a short
    /// message for the user.
    /// </summary>
    public class OperationStatus
    {
        /// <summary>Name of the manager that produced the result, e.g. "Shape".</summary>
        public string Category { get; }
        /// <summary>Name of the result code, e.g. "InvalidArgument".</summary>
        public string Code { get; }
        /// <summary>True when the call succeeded.</summary>
        public bool IsSuccess { get; }
        /// <summary>Short message for the user.</summary>
        public string Message { get; }

        /// <summary>
        /// Internal, so outside this assembly statuses come only from the From overloads.
        /// </summary>
        internal OperationStatus(string category, string code, bool isSuccess, string message)
        {
            Category = category ?? string.Empty;
            Code = code ?? string.Empty;
            IsSuccess = isSuccess;
            Message = message ?? string.Empty;
        }

        /// <summary>
        /// Only Success counts as success. For example, InvalidArgument gives Code
        /// "InvalidArgument", IsSuccess false and Message "An argument is invalid."
        /// </summary>
        public static OperationStatus From(string category, OperationResult result)
        {
            return new OperationStatus(category, result.ToString(), result == OperationResult.Success, MessageOf(result));
        }

        /// <summary>
        /// NONE (nothing opened yet) counts as success, like SUCCESS.
        /// </summary>
        public static OperationStatus From(string category, ModelOpenResult result)
        {
            string message;
            switch (result)
            {
                case ModelOpenResult.NONE: message = "No file has been opened."; break;
                case ModelOpenResult.SUCCESS: message = "The file was opened."; break;
                case ModelOpenResult.FILE_NOT_FOUND: message = "The file was not found."; break;
                case ModelOpenResult.UNSUPPORTED_FORMAT: message = "The file format is not supported."; break;
                case ModelOpenResult.DUPLICATE: message = "The file is already open."; break;
                case ModelOpenResult.ENCRYPTED: message = "The file is encrypted."; break;
                case ModelOpenResult.INVALID_OR_CORRUPTED: message = "The file is invalid or corrupted."; break;
                case ModelOpenResult.WRONG_PASSWORD: message = "The password is wrong."; break;
                // Catches any value without its own case, including a number cast to the enum.
                default: message = "The file could not be opened."; break;
            }
            // Code comes from ToString, so a value with no name becomes its digits.
            return new OperationStatus(category, result.ToString(), result == ModelOpenResult.SUCCESS || result == ModelOpenResult.NONE, message);
        }

        /// <summary>
        /// None (nothing done yet) counts as success, like Succeeded.
        /// </summary>
        public static OperationStatus From(string category, ZoneOperationResult result)
        {
            bool ok = result == ZoneOperationResult.None || result == ZoneOperationResult.Succeeded;
            // On failure the enum name is part of the message, e.g. "The zone operation failed: "
            // followed by the name and a full stop.
            return new OperationStatus(category, result.ToString(), ok, ok ? "The operation succeeded." : "The zone operation failed: " + result + ".");
        }

        /// <summary>
        /// Several codes share one message: FileReadError, OpenError and OpenFailure all read "The
        /// file could not be read." Only Code still tells them apart.
        /// </summary>
        private static string MessageOf(OperationResult result)
        {
            switch (result)
            {
                case OperationResult.Success: return "The operation succeeded.";
                case OperationResult.InvalidArgument: return "An argument is invalid.";
                case OperationResult.NotInitialized: return "The control is not initialized.";
                case OperationResult.ItemNotFound: return "The item was not found.";
                case OperationResult.DuplicateName: return "The name is already in use.";
                case OperationResult.LimitExceeded: return "A limit was exceeded.";
                case OperationResult.NotSupported: return "The operation is not supported.";
                case OperationResult.OperationCancelled: return "The operation was cancelled.";
                case OperationResult.EngineRejected: return "The engine rejected the operation.";
                case OperationResult.ModelNotLoaded: return "No model is loaded.";
                case OperationResult.FileNotFound: return "The file was not found.";
                case OperationResult.InvalidFileFormat: return "The file format is invalid.";
                case OperationResult.FileReadError:
                case OperationResult.OpenError:
                case OperationResult.OpenFailure: return "The file could not be read.";
                case OperationResult.FileWriteError:
                case OperationResult.FileNotSaved:
                case OperationResult.SaveError: return "The file could not be written.";
                case OperationResult.FileNotProcessed: return "The file was not processed.";
                case OperationResult.ImportFailed:
                case OperationResult.ImportFailure: return "The import failed.";
                case OperationResult.ExportFailed:
                case OperationResult.ExportFailure: return "The export failed.";
                case OperationResult.FailedToCompare: return "The comparison failed.";
                case OperationResult.SkippedEmptyData: return "There was no data; nothing was done.";
                // Reached only by values outside the named members; these show as digits in the
                // message.
                default: return "The operation failed: " + result + ".";
            }
        }

        public override string ToString()
        {
            // For example, Category "Shape" with Message "The item was not found." gives "Shape:
            // The item was not found." An empty category gives the message alone.
            return string.IsNullOrEmpty(Category) ? Message : Category + ": " + Message;
        }
    }
}
