using System;

namespace JetBrains.Annotations
{
  /// <summary>
  /// The position of a source template expression.
  /// </summary>
  internal enum SourceTemplateTargetExpression {
    Inner,
    Outer
  }

  internal enum AssertionConditionType {
    IS_TRUE,
    IS_FALSE,
    IS_NULL,
    IS_NOT_NULL
  }

  /// <summary>
  /// Flags: Default combines Access, Assign and InstantiatedWithFixedConstructorSignature.
  /// </summary>
  [Flags]
  internal enum ImplicitUseKindFlags {
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

    Access = 1,

    Assign = 2,

    InstantiatedWithFixedConstructorSignature = 4,

    InstantiatedNoFixedConstructorSignature = 8
  }

  /// <summary>
  /// Flags: WithMembers equals Itself together with Members.
  /// </summary>
  [Flags]
  internal enum ImplicitUseTargetFlags {
    Default = Itself,

    Itself = 1,

    Members = 2,

    WithInheritors = 4,

    /// <summary>
    /// Set to 3, which keeps both the type and its members used.
    /// </summary>
    WithMembers = Itself | Members
  }

  internal enum InjectedLanguage {
    CSS,
    HTML,
    JAVASCRIPT,
    JSON,
    XML
  }

  /// <summary>
  /// Specifies the type of usage of a collection parameter or property.
  /// </summary>
  [Flags]
  internal enum CollectionAccessType {
    /// <summary>
    /// Only checks the object against <see langword="null"/>.
    /// </summary>
    None = 0,

    /// <summary>
    /// Enumerates the object.
    /// </summary>
    Read = 1,

    /// <summary>
    /// Modifies the object's contents.
    /// </summary>
    ModifyExistingContent = 2,

    /// <summary>
    /// Modifies the object's contents and/or the collection itself (e.g. adds or removes items).
    /// </summary>
    UpdatedContent = ModifyExistingContent | 4
  }
}
