-- The scripts the framework loads at its start.
import('Legend', 'Libra.Unity')
import('UnityEngine')
require "Game/Common/Json"
require "ConstantData"
