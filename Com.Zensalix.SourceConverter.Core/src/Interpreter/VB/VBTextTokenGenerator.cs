/*
 * Combines VB keyword lookup with map entries for the two VB-specific state types.
 * VBDoubleQuotationState text becomes a DoubleQuotationToken and VBOperatorState text becomes an
 * OperatorToken.
 */
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Token.Text;
using Com.Zensalix.SourceConverter.Core.Token;

namespace Com.Zensalix.SourceConverter.Core.Interpreter.VB
{
  /// <summary>
  /// TextTokenGenerator for VB
  /// </summary>
  public class VBTextTokenGenerator : TypeMapTextTokenGenerator
  {

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public VBTextTokenGenerator()
      : base(new VBKeyWordTokenFactory())
    {
      this.DelegateMap[typeof( VBDoubleQuotationState )] = delegate( string text ) { return new DoubleQuotationToken( text ); };
      this.DelegateMap[typeof( VBOperatorState )] = delegate( string text ) { return new OperatorToken( text ); };
    }
    #endregion

  }

}
