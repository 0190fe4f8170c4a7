#!/usr/bin/env bash
# Installs Mono (and its copy of the trusted certificates) through apt-get when it is absent.
command -v mono >/dev/null && exit 0
apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete ca-certificates-mono >/dev/null
