/*
 * Declares the error types of the PVT Toolbox wrapper as separate classes that callers can catch
 * individually. Each class derives directly from System.Exception, with no shared intermediate
 * base, and has a single constructor that takes a message string. A catch block for one of these
 * types therefore never catches another, and code that must handle them together has to catch
 * System.Exception or list each type.
 */
using System;

namespace Velroren {
    namespace Production {
        namespace PVTToolboxWrapper {
            #region 'Exceptions' thrown by the managed C++ PVT Toolbox wrapper.

            public class PropertyOutOfRangeException : Exception {
                /// <summary>
                /// The text is passed unchanged to System.Exception and is read back through
                /// Message. There is no constructor that takes an inner exception, so an underlying
                /// cause cannot be attached when one of these is thrown.
                /// </summary>
                public PropertyOutOfRangeException(string message) : base(message)
                {
                }
            }

            public class UnrecognisedComponentLibraryException : Exception {
                public UnrecognisedComponentLibraryException(string message) : base(message)
                {
                }
            }

            public class ComponentLibraryDoesNotExistException : Exception {
                public ComponentLibraryDoesNotExistException(string message) : base(message)
                {
                }
            }

            public class ComponentLibraryAlreadyExistsException : Exception {
                public ComponentLibraryAlreadyExistsException(string message) : base(message)
                {
                }
            }

            public class OptionUnavailableException : Exception {
                public OptionUnavailableException(string message) : base(message)
                {
                }
            }

            public class FluidComponentNotFoundException : Exception {
                public FluidComponentNotFoundException(string message) : base(message)
                {
                }
            }

            public class CircularCalculationException : Exception {
                public CircularCalculationException(string message) : base(message)
                {
                }
            }

            public class EmptyComponentNameException : Exception {
                public EmptyComponentNameException(string message) : base(message)
                {
                }
            }

            public class InconsistentCorrelationInputDataException : Exception {
                public InconsistentCorrelationInputDataException(string message) : base(message)
                {
                }
            }

            public class IncorrectREFPROPFLDFileExtensionException : Exception {
                public IncorrectREFPROPFLDFileExtensionException(string message) : base(message)
                {
                }
            }

            public class InsufficientDataException : Exception {
                public InsufficientDataException(string message) : base(message)
                {
                }
            }

            /// <summary>
            /// This type is unrelated to System.ArgumentException, so a catch for ArgumentException
            /// or ArgumentOutOfRangeException does not catch it.
            /// </summary>
            public class InvalidArgumentException : Exception {
                public InvalidArgumentException(string message) : base(message)
                {
                }
            }

            public class PhasePlotNumQualityLinesException : Exception {
                public PhasePlotNumQualityLinesException(string message) : base(message)
                {
                }
            }

            public class PropertyUndefinedException : Exception {
                public PropertyUndefinedException(string message) : base(message)
                {
                }
            }

            /// <summary>
            /// This type has the same message-only shape as its siblings even though its name does
            /// not end in Exception. Handlers must refer to it by this exact name.
            /// </summary>
            public class MelteToception : Exception {
                public MelteToception(string message) : base(message)
                {
                }
            }

            public class UnnormalisedFluidException : Exception {
                public UnnormalisedFluidException(string message) : base(message)
                {
                }
            }

            /// <summary>
            /// This type and PropertyOutOfRangeException both derive straight from Exception, so
            /// neither catches the other. Code that handles both range errors needs two catch
            /// clauses.
            /// </summary>
            public class RelatedPropertyOutOfRangeException : Exception {
                public RelatedPropertyOutOfRangeException(string message) : base(message)
                {
                }
            }
        }}}
            #endregion
